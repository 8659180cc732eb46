/*
 * Loads localized string tables from binary text assets in GameInstance.bundleBinary and returns
 * entries by id in the current language. Each table row holds three strings, and languageID
 * chooses which one is returned. The first instance built loads every table and becomes Instance,
 * while later constructions return early without loading. The getters return an empty string for
 * an id outside the table.
 */
using System.IO;
using UnityEngine;

public partial class TextResource
{
	/// <summary>
	/// Rows are indexed by text id and columns by languageID, which ranges from 0 to 2.
	/// </summary>
	private string[][] texts;

	private string[][] hintTexts;

	private string[][] achievementTexts;

	private string[][] MenuTexts;

	private string[][] Conversations;

	private string[][] ConversationMaps;

	private string[][] Missions;

	private string[][] MapTitle;

	private string[][] Survey;

	private int languageID;

	public TextResource()
	{
		// A second instance returns here with every table left null, so callers should read from
		// Instance.
		if (TextResource.Instance != null)
		{
			return;
		}
		this.texts = this.LoadTextResources("IngameText_Main");
		this.hintTexts = this.LoadTextResources("IngameText_Hints");
		this.achievementTexts = this.LoadTextResources("IngameText_Achievements");
		this.MenuTexts = this.LoadTextResources("IngameText_Menu");
		this.Conversations = this.LoadTextResources("IngameText_Conversations");
		this.ConversationMaps = this.LoadTextResources("IngameText_ConversationMaps");
		this.Missions = this.LoadTextResources("IngameText_Missions");
		this.MapTitle = this.LoadTextResources("IngameText_MapTitle");
		this.Survey = this.LoadTextResources("IngameText_Survey");

		this.languageID = 0;

		TextResource.Instance = this;
	}

	public static TextResource Instance;

	public string[][] LoadTextResources(string filename)
	{
		TextAsset data = GameInstance.bundleBinary.Load(filename, typeof(TextAsset)) as TextAsset;
		MemoryStream stream = new MemoryStream(data.bytes);
		BinaryReader reader = new BinaryReader(stream);
		// The row count is a 16-bit big-endian value; for example, bytes 0x01 0x2C give 300.
		int count = reader.ReadByte();
		count = ((count & 0xFF) << 8) | (reader.ReadByte() & 0xFF);
		string[][] ret = new string[count][];
		for (int i = 0; i < count; i++) 
		{
			ret[i] = new string[3];
			for (int j = 0; j < 3; j++)
			{
				// BinaryReader.ReadString reads a length prefix followed by UTF-8 text, so the
				// file must be written in that same format.
				ret[i][j] = reader.ReadString();
			}
		}
		// The count, the table name and the three columns per row must match the file exactly, or
		// reading runs past its end.
		stream.Close();
		return ret;
	}

	/// <summary>
	/// No range check is made, so lang must be 0, 1 or 2 for the getters to index a row.
	/// </summary>
	public void SetLanguage(int lang)
	{
		this.languageID = lang;
	}
	
	public int GetLanguageId()
	{
		return this.languageID;
	}

	public string GetText(int textID)
	{
		// Only the row id is checked here; the language column is not checked.
		if (textID < 0 || textID >= this.texts.Length)
		{
			return string.Empty;
		}
		return this.texts[textID][this.languageID];
	}

	public string GetHint(int hintID)
	{
		if (hintID < 0 || hintID >= this.hintTexts.Length)
		{
			return string.Empty;
		}
		return this.hintTexts[hintID][this.languageID];
	}

	public string GetAchievementText(int id)
	{
		if (id < 0 || id >= this.achievementTexts.Length)
		{
			return string.Empty;
		}
		return this.achievementTexts[id][this.languageID];
	}

	public string GetMenuText(int id)
	{
		if (id < 0 || id >= this.MenuTexts.Length)
		{
			return string.Empty;
		}
		return this.MenuTexts[id][this.languageID];
	}

	public string GetConversationText(int id)
	{
		if (id < 0 || id >= this.Conversations.Length)
		{
			return string.Empty;
		}
		return this.Conversations[id][this.languageID];
	}

	public string GetConversationMapsText(int id)
	{
		if (id < 0 || id >= this.ConversationMaps.Length)
		{
			return string.Empty;
		}
		return this.ConversationMaps[id][this.languageID];
	}

	public string GetMissionsText(int id)
	{
		if (id < 0 || id >= this.Missions.Length)
		{
			return string.Empty;
		}
		return this.Missions[id][this.languageID];
	}

	public string GetMapTitleText(int id)
	{
		if (id < 0 || id >= this.MapTitle.Length)
		{
			return string.Empty;
		}
		return this.MapTitle[id][this.languageID];
	}

	public string GetSurveyText(int id)
	{
		if (id < 0 || id >= this.Survey.Length)
		{
			return string.Empty;
		}
		return this.Survey[id][this.languageID];
	}

	/// <summary>
	/// Logs every cell through Utils.Log as "[row,column] = text", row by row.
	/// </summary>
	public void ToStr(string[][] textObj)
	{
		for (int i = 0; i < textObj.Length; i++)
		{
			for (int j = 0; j < textObj[i].Length; j++)
			{
				Utils.Log("[" + i + "," + j + "] = " + textObj[i][j]);
			}
		}
	}
}
