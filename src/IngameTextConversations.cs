/*
 * Names each in-game conversation entry with a fixed integer index. The indexes run densely from 0
 * to 133 with no gaps or repeats, so TOTAL_ID_COUNTER (134) equals the number of entries and can
 * size or bound anything indexed by these IDs. Entries are grouped by a base name followed by
 * numbered suffixes that continue the count, and each group starts right after the previous one
 * ends. The class holds only constants, so there is no state to share and no call order to keep.
 */
using UnityEngine;

/// <summary>
/// Every member is a compile-time constant, and C# copies const values into the code that reads
/// them, so any assembly using these IDs must be rebuilt after a value changes.
/// </summary>
public class IngameTextConversations {
	/// <summary>
	/// PLAYMAP1 starts the sequence at 0 and its suffixes _1 to _17 take 1 to 17, so in this group
	/// alone the suffix equals the ID.
	/// </summary>
	public const int ID_CONVERSATION_PLAYMAP1 = 0;
	public const int ID_CONVERSATION_PLAYMAP1_1 = 1;
	public const int ID_CONVERSATION_PLAYMAP1_2 = 2;
	public const int ID_CONVERSATION_PLAYMAP1_3 = 3;
	public const int ID_CONVERSATION_PLAYMAP1_4 = 4;
	public const int ID_CONVERSATION_PLAYMAP1_5 = 5;
	public const int ID_CONVERSATION_PLAYMAP1_6 = 6;
	public const int ID_CONVERSATION_PLAYMAP1_7 = 7;
	public const int ID_CONVERSATION_PLAYMAP1_8 = 8;
	public const int ID_CONVERSATION_PLAYMAP1_9 = 9;
	public const int ID_CONVERSATION_PLAYMAP1_10 = 10;
	public const int ID_CONVERSATION_PLAYMAP1_11 = 11;
	public const int ID_CONVERSATION_PLAYMAP1_12 = 12;
	public const int ID_CONVERSATION_PLAYMAP1_13 = 13;
	public const int ID_CONVERSATION_PLAYMAP1_14 = 14;
	public const int ID_CONVERSATION_PLAYMAP1_15 = 15;
	public const int ID_CONVERSATION_PLAYMAP1_16 = 16;
	public const int ID_CONVERSATION_PLAYMAP1_17 = 17;
	/// <summary>
	/// GETREWARD begins at 18, right after PLAYMAP1_17; in this group a suffix k maps to 18 + k, so
	/// GETREWARD_7 is 25.
	/// </summary>
	public const int ID_CONVERSATION_GETREWARD = 18;
	public const int ID_CONVERSATION_GETREWARD_1 = 19;
	public const int ID_CONVERSATION_GETREWARD_2 = 20;
	public const int ID_CONVERSATION_GETREWARD_3 = 21;
	public const int ID_CONVERSATION_GETREWARD_4 = 22;
	public const int ID_CONVERSATION_GETREWARD_5 = 23;
	public const int ID_CONVERSATION_GETREWARD_6 = 24;
	public const int ID_CONVERSATION_GETREWARD_7 = 25;
	/// <summary>
	/// The two-entry groups PLAYMAP2 (26, 27), RESTORELIFE (28, 29) and REMIND (30, 31) each take
	/// the next free pair of IDs.
	/// </summary>
	public const int ID_CONVERSATION_PLAYMAP2 = 26;
	public const int ID_CONVERSATION_PLAYMAP2_1 = 27;
	public const int ID_CONVERSATION_RESTORELIFE = 28;
	public const int ID_CONVERSATION_RESTORELIFE_1 = 29;
	public const int ID_CONVERSATION_REMIND = 30;
	public const int ID_CONVERSATION_REMIND_1 = 31;
	public const int ID_CONVERSATION_DEFEATBOSS2 = 32;
	public const int ID_CONVERSATION_DEFEATBOSS2_1 = 33;
	public const int ID_CONVERSATION_DEFEATBOSS2_2 = 34;
	/// <summary>
	/// The MEETBOSS groups number their stories per boss, but the IDs keep running across bosses
	/// and stories: MEETBOSS1STORY2 at 35 follows DEFEATBOSS2_2 at 34, and this list has no
	/// MEETBOSS1STORY1 entry.
	/// </summary>
	public const int ID_CONVERSATION_MEETBOSS1STORY2 = 35;
	public const int ID_CONVERSATION_MEETBOSS1STORY2_1 = 36;
	public const int ID_CONVERSATION_MEETBOSS1STORY2_2 = 37;
	public const int ID_CONVERSATION_MEETBOSS1STORY3 = 38;
	public const int ID_CONVERSATION_MEETBOSS1STORY3_1 = 39;
	public const int ID_CONVERSATION_MEETBOSS1STORY4 = 40;
	public const int ID_CONVERSATION_MEETBOSS1STORY4_1 = 41;
	public const int ID_CONVERSATION_MEETBOSS1STORY4_2 = 42;
	public const int ID_CONVERSATION_MEETBOSS1STORY5 = 43;
	public const int ID_CONVERSATION_MEETBOSS1STORY5_1 = 44;
	public const int ID_CONVERSATION_MEETBOSS1STORY5_2 = 45;
	public const int ID_CONVERSATION_MEETBOSS1STORY5_3 = 46;
	public const int ID_CONVERSATION_MEETBOSS2STORY1 = 47;
	public const int ID_CONVERSATION_MEETBOSS2STORY1_1 = 48;
	public const int ID_CONVERSATION_MEETBOSS2STORY1_2 = 49;
	public const int ID_CONVERSATION_MEETBOSS2STORY1_3 = 50;
	public const int ID_CONVERSATION_MEETBOSS2STORY1_4 = 51;
	public const int ID_CONVERSATION_MEETBOSS2STORY1_5 = 52;
	public const int ID_CONVERSATION_MEETBOSS2STORY1_6 = 53;
	public const int ID_CONVERSATION_MEETBOSS2STORY1_7 = 54;
	public const int ID_CONVERSATION_MEETBOSS2STORY1_8 = 55;
	public const int ID_CONVERSATION_MEETBOSS2STORY1_9 = 56;
	public const int ID_CONVERSATION_MEETBOSS2STORY2 = 57;
	public const int ID_CONVERSATION_MEETBOSS2STORY2_1 = 58;
	public const int ID_CONVERSATION_MEETBOSS2STORY2_2 = 59;
	public const int ID_CONVERSATION_MEETBOSS2STORY2_3 = 60;
	public const int ID_CONVERSATION_MEETBOSS2STORY3 = 61;
	public const int ID_CONVERSATION_MEETBOSS2STORY3_1 = 62;
	public const int ID_CONVERSATION_MEETBOSS2STORY3_2 = 63;
	public const int ID_CONVERSATION_MEETBOSS2STORY3_3 = 64;
	public const int ID_CONVERSATION_MEETBOSS2STORY4 = 65;
	public const int ID_CONVERSATION_MEETBOSS2STORY4_1 = 66;
	public const int ID_CONVERSATION_MEETBOSS2STORY4_2 = 67;
	public const int ID_CONVERSATION_MEETBOSS2STORY4_3 = 68;
	public const int ID_CONVERSATION_MEETBOSS2STORY5 = 69;
	public const int ID_CONVERSATION_MEETBOSS2STORY5_1 = 70;
	public const int ID_CONVERSATION_MEETBOSS2STORY5_2 = 71;
	public const int ID_CONVERSATION_MEETBOSS2STORY5_3 = 72;
	public const int ID_CONVERSATION_MEETBOSS2STORY6 = 73;
	public const int ID_CONVERSATION_MEETBOSS2STORY6_1 = 74;
	public const int ID_CONVERSATION_MEETBOSS2STORY6_2 = 75;
	public const int ID_CONVERSATION_MEETBOSS2STORY6_3 = 76;
	public const int ID_CONVERSATION_MEETBOSS2STORY6_4 = 77;
	public const int ID_CONVERSATION_MEETBOSS2STORY6_5 = 78;
	public const int ID_CONVERSATION_MEETBOSS2STORY7 = 79;
	public const int ID_CONVERSATION_MEETBOSS2STORY7_1 = 80;
	public const int ID_CONVERSATION_MEETBOSS2STORY7_2 = 81;
	/// <summary>
	/// Boss 3 story groups run from 82 to 102. Each group's base ID is one past the last suffix of
	/// the group before it, for example STORY2 at 89 after STORY1_6 at 88.
	/// </summary>
	public const int ID_CONVERSATION_MEETBOSS3STORY1 = 82;
	public const int ID_CONVERSATION_MEETBOSS3STORY1_1 = 83;
	public const int ID_CONVERSATION_MEETBOSS3STORY1_2 = 84;
	public const int ID_CONVERSATION_MEETBOSS3STORY1_3 = 85;
	public const int ID_CONVERSATION_MEETBOSS3STORY1_4 = 86;
	public const int ID_CONVERSATION_MEETBOSS3STORY1_5 = 87;
	public const int ID_CONVERSATION_MEETBOSS3STORY1_6 = 88;
	public const int ID_CONVERSATION_MEETBOSS3STORY2 = 89;
	public const int ID_CONVERSATION_MEETBOSS3STORY2_1 = 90;
	public const int ID_CONVERSATION_MEETBOSS3STORY2_2 = 91;
	public const int ID_CONVERSATION_MEETBOSS3STORY3 = 92;
	public const int ID_CONVERSATION_MEETBOSS3STORY3_1 = 93;
	public const int ID_CONVERSATION_MEETBOSS3STORY4 = 94;
	public const int ID_CONVERSATION_MEETBOSS3STORY4_1 = 95;
	public const int ID_CONVERSATION_MEETBOSS3STORY5 = 96;
	public const int ID_CONVERSATION_MEETBOSS3STORY5_1 = 97;
	public const int ID_CONVERSATION_MEETBOSS3STORY6 = 98;
	public const int ID_CONVERSATION_MEETBOSS3STORY6_1 = 99;
	public const int ID_CONVERSATION_MEETBOSS3STORY7 = 100;
	public const int ID_CONVERSATION_MEETBOSS3STORY7_1 = 101;
	public const int ID_CONVERSATION_MEETBOSS3STORY7_2 = 102;
	public const int ID_CONVERSATION_MEETBOSS4STORY1 = 103;
	public const int ID_CONVERSATION_MEETBOSS4STORY1_1 = 104;
	public const int ID_CONVERSATION_MEETBOSS4STORY1_2 = 105;
	public const int ID_CONVERSATION_MEETBOSS4STORY1_3 = 106;
	public const int ID_CONVERSATION_MEETBOSS4STORY1_4 = 107;
	public const int ID_CONVERSATION_MEETBOSS4STORY1_5 = 108;
	public const int ID_CONVERSATION_MEETBOSS4STORY1_6 = 109;
	public const int ID_CONVERSATION_MEETBOSS4STORY1_7 = 110;
	/// <summary>
	/// MEETBOSS5STORY1 is the largest group, with 17 IDs from 111 to 127: the base plus suffixes _1
	/// to _16.
	/// </summary>
	public const int ID_CONVERSATION_MEETBOSS5STORY1 = 111;
	public const int ID_CONVERSATION_MEETBOSS5STORY1_1 = 112;
	public const int ID_CONVERSATION_MEETBOSS5STORY1_2 = 113;
	public const int ID_CONVERSATION_MEETBOSS5STORY1_3 = 114;
	public const int ID_CONVERSATION_MEETBOSS5STORY1_4 = 115;
	public const int ID_CONVERSATION_MEETBOSS5STORY1_5 = 116;
	public const int ID_CONVERSATION_MEETBOSS5STORY1_6 = 117;
	public const int ID_CONVERSATION_MEETBOSS5STORY1_7 = 118;
	public const int ID_CONVERSATION_MEETBOSS5STORY1_8 = 119;
	public const int ID_CONVERSATION_MEETBOSS5STORY1_9 = 120;
	public const int ID_CONVERSATION_MEETBOSS5STORY1_10 = 121;
	public const int ID_CONVERSATION_MEETBOSS5STORY1_11 = 122;
	public const int ID_CONVERSATION_MEETBOSS5STORY1_12 = 123;
	public const int ID_CONVERSATION_MEETBOSS5STORY1_13 = 124;
	public const int ID_CONVERSATION_MEETBOSS5STORY1_14 = 125;
	public const int ID_CONVERSATION_MEETBOSS5STORY1_15 = 126;
	public const int ID_CONVERSATION_MEETBOSS5STORY1_16 = 127;
	/// <summary>
	/// SUBMAP3STORY1 closes the range, and its last suffix, _5, is 133, the highest ID defined
	/// here.
	/// </summary>
	public const int ID_CONVERSATION_SUBMAP3STORY1 = 128;
	public const int ID_CONVERSATION_SUBMAP3STORY1_1 = 129;
	public const int ID_CONVERSATION_SUBMAP3STORY1_2 = 130;
	public const int ID_CONVERSATION_SUBMAP3STORY1_3 = 131;
	public const int ID_CONVERSATION_SUBMAP3STORY1_4 = 132;
	public const int ID_CONVERSATION_SUBMAP3STORY1_5 = 133;
	/// <summary>
	/// One past the highest ID (133 + 1), which makes it the count of IDs. A new entry at the end
	/// gets 134 and raises this value to 135, while inserting an entry in the middle shifts every
	/// later ID by one.
	/// </summary>
	public const int TOTAL_ID_COUNTER = 134;
	/// <summary>
	/// A separate count of 4 that is not derived from the IDs above and does not change when the ID
	/// list grows.
	/// </summary>
	public const int TOTAL_COLUMNS_COUNTER = 4;
}
