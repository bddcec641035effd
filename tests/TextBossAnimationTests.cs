/*
 * Simulates A, D and S key frames, sends Update to the boss text object after each, and checks
 * which guard clip its animation reports as playing.
 */
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class TextBossAnimationTests
	{
		[Fact]
		public void KeysCrossFadeTheGuardClips()
		{
			Scene scene = new Scene();
			GameObject bossText = scene.bossText.gameObject;

			Input.BeginFrame(KeyCode.A);
			bossText.SendMessage("Update");
			Assert.Equal("GodgeLeftGuard", scene.bossText.anim.playing);
			Input.BeginFrame(KeyCode.D);
			bossText.SendMessage("Update");
			Assert.Equal("GodgeRightGuard", scene.bossText.anim.playing);
			Input.BeginFrame(KeyCode.S);
			bossText.SendMessage("Update");
			// After S the right guard clip from the previous frame is still expected.
			Assert.Equal("GodgeRightGuard", scene.bossText.anim.playing);
			Input.BeginFrame();
		}
	}
}
