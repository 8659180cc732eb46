/// <summary>
/// Imported by EndGameReward, which uses no name from it, so it declares nothing.
/// </summary>
namespace InventoryDefine
{
}
