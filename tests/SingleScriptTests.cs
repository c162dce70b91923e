// Tests of scripts on a scene of their own: the input logger, the retry notice and the transfer encryption.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test rebuilds shared engine state through Scene, so the tests rely on the assembly-wide
/// setting above that stops them running in parallel.
/// </summary>
public class SingleScriptTests
{
	// A scene object holding the given script, its references filled as the example's scenes fill them.
	static T Scene<T>() where T : MonoBehaviour
	{
		EngineHost.Reset();
		// The hook is set before AddComponent, so it already sees the script as it is added.
		EngineHost.componentAdded = Host.Fill;
		return new GameObject(typeof(T).Name).AddComponent<T>();
	}

	[Fact]
	public void InputLoggerLogsTheTextThenEmptiesAndRefocusesTheField()
	{
		InputManager im = Scene<InputManager>();
		InputField field = im.gameObject.AddComponent<InputField>();
		// A frame runs before the text is set, so the scripts' first-frame work is done before the
		// logging.
		EngineHost.Frame();
		field.text = "こんにちは";
		StringWriter log = new StringWriter();
		TextWriter old = Console.Out;
		Console.SetOut(log);
		// Output is redirected only around the call and restored in finally, so a failing call
		// leaves later tests' output alone.
		try { im.InputLogger(); } finally { Console.SetOut(old); }
		Assert.Contains("こんにちは", log.ToString());
		Assert.Equal("", field.text);
		Assert.True(field.isFocused);
	}

	[Fact]
	public void RetryNoticeShowsOnTheNextUpdateAndHidesOnRetry()
	{
		// These statics are reset by hand because no Play is built here, and only its constructor
		// resets every static.
		timeout_check._url_count = 0; timeout_check.co_flag = false; timeout_check.time_checkon = false;
		timeout_check tc = Scene<timeout_check>();
		tc.correspondence.SetActive(false);
		EngineHost.Frame();
		Assert.False(tc.correspondence.activeSelf);
		tc.setup_url();
		Assert.False(timeout_check.time_checkon);

		Dictionary<string, string> post = new Dictionary<string, string> { { "uuid", "u-1" }, { "time_stamp", "1700000000" } };
		timeout_check.time_outdata("http://game-server.example/setup/returns/life_timer.php", timeout_check.Serialize(post));
		// The notice does not show on the queuing call itself, only after the next frame runs.
		EngineHost.Frame();
		Assert.True(tc.correspondence.activeSelf);
		tc.setup_url();
		Assert.False(tc.correspondence.activeSelf);
		Assert.True(timeout_check.time_checkon);

		// The queued body is stored serialized, and deserializing it must give back the posted
		// dictionary.
		Dictionary<string, string> back = timeout_check.Deserialize<Dictionary<string, string>>(timeout_check._url_postDictJson[0]);
		Assert.Equal(post, back);
		Assert.Equal("http://game-server.example/setup/returns/life_timer.php", timeout_check._url_name[0]);
	}

	[Fact]
	public void TransferEncryptionRoundTripsUnderMono()
	{
		menu m = Scene<menu>();
		const string key = "REPLACE_WITH_32_CHAR_SECRET_KEY!", iv = "REPLACE_WITH_32_CHAR_SECRET_IV!!";
		string text = "player-0001 パスワード";
		string sealedText = m.EncryptRJ256(key, iv, text);
		Assert.NotEqual(text, sealedText);
		// A 256-bit block is 32 bytes, so the ciphertext length is a whole number of blocks.
		Assert.Equal(0, Convert.FromBase64String(sealedText).Length % 32);
		// TrimEnd removes the zero padding that fills out the last block.
		Assert.Equal(text, m.DecryptRJ256(key, iv, sealedText).TrimEnd('\0'));
	}
}
