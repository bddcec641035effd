/// <summary>
/// The helm as worn in a run.
/// </summary>
public class Helmet
{
	/// <summary>
	/// The power that a helm theme gives; Vanity gives none beyond its look.
	/// </summary>
	public enum HelmAbility
	{
		Vanity,
		Teleport,
		Jumper,
		DoubleJump,
		HighSpeed,
		Glider,
		Lowrider
	}
}
