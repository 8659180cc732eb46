/// <summary>
/// Imported by StarNode, WeaponElement, RocketSpawnPoint and MultiWeaponEnemy; none of them uses a
/// name from it, so it declares nothing.
/// </summary>
namespace SoContants
{
}
