/// <summary>
/// Fixed integer ids 0 to 9 for map challenge kinds. TOTAL_ID_COUNTER is their count, 10, and
/// TOTAL_COLUMNS_COUNTER is a separate count of 3, not an id.
/// </summary>
public class MapChallengeType {
  public const int DESTROY_SHIP = 0;
  public const int DESTROY_TURRET = 1;
  public const int DESTROY_AIRCRAFT = 2;
  public const int DESTROY_TANK = 3;
  public const int DESTROY_ENEMY = 4;
  public const int DESTROY_SPIDER = 5;
  public const int COLLECT_STARS = 6;
  public const int WITH_OUT_DAMAGE = 7;
  public const int RESCUE_CAT = 8;
  public const int GET_SCORE = 9;

  //! Don't add new constant after that
  public const int TOTAL_ID_COUNTER = 10;
  public const int TOTAL_COLUMNS_COUNTER = 3;
}
