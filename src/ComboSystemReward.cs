/*
 * Integer ids for combo rewards, 0 to 7, plus two counts kept beside them.
 */
using UnityEngine;

public class ComboSystemReward
{
    public const int STAR                   = 0;
    public const int EXP                    = 1;
    public const int BUFF_STAR              = 2;
    public const int BUFF_EXP               = 3;
    public const int BUFF_DAMAGE            = 4;
    public const int HP_REGENERATION        = 5;
    public const int SKILL_SHIELD           = 6;
    public const int TIME_SLOW              = 7;
	
    /// <summary>
    /// Equals the eight ids above, so it must stay one past the highest id when an id is added.
    /// </summary>
    public const int TOTAL_ID_COUNTER       = 8;
    public const int TOTAL_COLUMNS_COUNTER  = 3;
}
