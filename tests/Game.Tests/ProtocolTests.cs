/*
 * Runs the codec and several command round trips through the engine loop. Results are checked in
 * three places: the captured log, the menu's OK message box, and the server-side Player record.
 * Each test starts from Harness.Fresh, and the constructor's callback collects every logged line
 * so later assertions can count or match them.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The game-server protocol: the codec, and commands sent with HTTPCommands to the server stand-in.
public class ProtocolTests
{
	/// <summary>
	/// Filled only by the callback registered in the constructor. xUnit builds a new instance for
	/// each test, so each test sees only its own lines.
	/// </summary>
	readonly List<string> log = new List<string>();

	public ProtocolTests()
	{
		Harness.Fresh();
		// Keeps the message text and drops the stack and type, so every log match below is on the
		// text alone.
		Application.RegisterLogCallback((text, stack, type) => log.Add(text));
	}

	static string OkBoxText()
	{
		MessageBoxManager boxes = MenuMng.Instance.MessageBoxManagerObj.GetComponent<MessageBoxManager>();
		// Returns null while the OK box is hidden, so RunUntil can poll for the box to appear;
		// text left on a hidden box is never returned.
		return boxes.MessageBoxOkObj.activeSelf ? boxes.MessageBoxOkObj.GetComponent<MessageBox>().txt_message.text : null;
	}

	[Fact]
	public void EveryValueTypeSurvivesTheCodecAndBrokenBytesFailToDecode()
	{
		byte[] bin = FBProtocolTest.getEncode();
		FBProtocolTest.checkDecode(bin);
		// Each checked value logs a line starting with KEY_. Lines containing ERROR are left out,
		// so a failed value lowers the count below 16.
		string[] results = log.Where(l => l.StartsWith("KEY_") && !l.Contains("ERROR")).ToArray();
		Assert.Equal(16, results.Length);
		Assert.All(results, r => Assert.EndsWith(": success", r));

		FBDecode de = new FBDecode();
		// Dropping one byte and cutting the buffer in half must both fail, so the decoder has to
		// notice a short input.
		Assert.False(de.decode(bin.Take(bin.Length - 1).ToArray()));
		Assert.False(de.decode(bin.Take(bin.Length / 2).ToArray()));
		byte[] garbled = (byte[])bin.Clone();
		// Overwrites the second byte of an otherwise valid message; decoding must refuse it.
		garbled[1] = 0x7F;
		Assert.False(de.decode(garbled));
		byte[] noise = new byte[4096];
		new System.Random(7).NextBytes(noise);
		// The noise starts with the real first byte, so it has to be rejected on the rest of its
		// content; seed 7 gives the same bytes on every run.
		noise[0] = bin[0];
		Assert.False(de.decode(noise));
	}

	[Fact]
	public void CommandAnswerReachesItsHandlerOnClientAndServer()
	{
		Player p = Harness.Menu();
		int star = GameInstance.mainPlayerInfo.star;
		GameInstance.httpInst.SendCheatCredit(250, 0);
		Assert.True(EngineLoop.RunUntil(() => GameInstance.mainPlayerInfo.star != star, 5f));
		Assert.Equal(star + 250, GameInstance.mainPlayerInfo.star);
		// p is the server's record, so this shows the client and the server agree once the answer
		// has been handled.
		Assert.Equal(p.star, GameInstance.mainPlayerInfo.star);
	}

	[Fact]
	public void RefusedCommandShowsTheMenuErrorText()
	{
		Harness.Menu();
		// The test expects the server to refuse item 9999. The log then shows the command went out
		// as id 104 and came back unsuccessful.
		GameInstance.httpInst.SendEquipItem(9999, 1);
		Assert.True(EngineLoop.RunUntil(() => OkBoxText() != null, 5f));
		Assert.Equal(TextResource.Instance.GetText(201), OkBoxText());
		Assert.Contains(log, l => l.Contains("Get response: cmd Id [104] ; Is success ? [False]"));
	}

	[Fact]
	public void UnansweredCommandRetriesThenReportsLostConnection()
	{
		Harness.Menu();
		GameServer.Stop();
		GameInstance.httpInst.SendEquipItem(1, 1);
		// The long limit leaves room for the three retries before the lost-connection text
		// appears.
		Assert.True(EngineLoop.RunUntil(() => OkBoxText() != null, 30f));
		Assert.Equal(TextResource.Instance.GetText(124), OkBoxText());
		Assert.Equal(3, log.Count(l => l.StartsWith("Retry cmd 104")));
		Assert.Contains("[Analytics] Event: LostConnection |  |  | 0", log);
	}
}
