// Graphics quality in the arenas (J29) and the fight's music (J11's fight part). A slow phone is
// given as the values Quality_Control's frame-rate measurement sets below 20 fps.
using System;
using UnityEngine;
using Xunit;

public class QualityTests : GameTest
{
	static void Arena(string level)
	{
		Arena("br", "sold", level);
		Player.Wait(2);
	}

	static Material Body() { return startgame.player1.transform.Find("body").renderer.sharedMaterial; }

	[Fact]
	public void J29_SlowPhonesGetTheFakeReflectionAndCheaperRimsAndSkinnedPartsAreMerged()
	{
		BootToMenu();
		Arena("8stars");
		Assert.NotNull(GameObject.Find("mirror"));
		Assert.Null(GameObject.Find("pol").renderer.sharedMaterial.GetTexture("_FakeReflect"));
		Assert.Equal("Example/Rim", Body().shader.name);

		Quality_Control.GraphLevel = 2;
		Quality_Control.LowPers = true;
		Arena("8stars");
		Assert.Null(GameObject.Find("mirror"));
		Assert.Equal("TTT", GameObject.Find("pol").renderer.sharedMaterial.GetTexture("_FakeReflect").name);
		Assert.Equal("Example/Rim2", Body().shader.name);
		Assert.Equal(8, Body().GetFloat("RimShir"));

		// The background Martin's body and shoes: one renderer, one packed texture, each part's uv in
		// its own half and its bone indices after the bones before it.
		Arena("ring");
		Assert.Null(GameObject.Find("Martin/salt_7"));
		SkinnedMeshRenderer r = GameObject.Find("Martin").GetComponent<SkinnedMeshRenderer>();
		Assert.Equal(8, r.sharedMaterial.mainTexture.width);
		Assert.Equal(new[] { 0, 0.5f, 0.5f, 0, 0.5f, 1, 1, 0.5f }, Array.ConvertAll(r.sharedMesh.uv, u => u.x));
		Assert.Equal(new[] { 0, 0, 0, 0, 1, 1, 1, 1 }, Array.ConvertAll(r.sharedMesh.boneWeights, w => w.boneIndex0));
		Assert.Equal(2, r.bones.Length);
		// Skinned by its bone, each vertex stays where its part had it on that bone, though Martin
		// stands away from the origin and has turned since.
		Vector3[] quad = { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(1, 1, 0), new Vector3(0, 1, 0) };
		for (int i = 0; i < 8; i++)
		{
			Transform bone = r.bones[r.sharedMesh.boneWeights[i].boneIndex0];
			Vector3 skinned = (bone.localToWorldMatrix * r.sharedMesh.bindposes[r.sharedMesh.boneWeights[i].boneIndex0]).MultiplyPoint3x4(r.sharedMesh.vertices[i]);
			Assert.True(Vector3.Distance(skinned, bone.TransformPoint(quad[i % 4])) < 1e-4f);
		}
		// A body without a texture takes a white rect of its own, and the shoes keep theirs.
		Application.LoadLevel("ring");
		Host.Frame();
		GameObject.Find("Martin/salt_7").renderer.sharedMaterial.mainTexture = null;
		Player.Wait(2);
		r = GameObject.Find("Martin").GetComponent<SkinnedMeshRenderer>();
		Assert.Equal(new[] { 0, 0.5f, 0.5f, 0, 0.5f, 1, 1, 0.5f }, Array.ConvertAll(r.sharedMesh.uv, u => u.x));
		Assert.Equal(1, ((Texture2D)r.sharedMaterial.mainTexture).GetPixel(0, 0).r);
	}

	[Fact]
	public void J11_FightTracksFollowEachOtherAndAKnockoutClicksPausesAndFadesBackIn()
	{
		BootToMenu();
		AudioSource music = GameObject.Find("Music").audio;
		Arena("123");
		Player.Wait(30);
		Assert.True(music.isPlaying && !music.loop);
		for (int i = 0; i < 4; i++)
		{
			AudioClip last = music.clip;
			Assert.Contains(last, music.GetComponent<MusicPlugin>().InGameTracks);
			Assert.Equal(last.name == "The Reptiles - Storm Wind" ? 1 : 0.8f, music.pitch);
			music.time = last.length - 0.1f;   // the track plays to its end
			Assert.True(Player.WaitFor(() => music.isPlaying && music.clip != last, 2));
			Host.Frame();
		}

		Assert.True(Player.WaitFor(() => Timer.start, 40));
		startgame.player2.GetComponent<Animator>().SetFloat("hp", 0);
		Assert.True(Player.WaitFor(() => !music.isPlaying, 1));
		Assert.Equal(new[] { "InGameClick" }, music.OneShots.ConvertAll(c => c.name));
		Assert.True(Player.WaitFor(() => music.isPlaying, 10));
		Assert.True(music.volume < 0.3f);
		Player.Wait(50);
		Assert.Equal(0.35, music.volume, 2);
		Assert.Single(music.OneShots);
	}
}
