// Enemy's turret code names the weapon phase of TurretBehaviorData._Weapon (a DefaultWeaponInfo,
// whose Phases are WeaponPhase) TurretWeaponPhase.
global using TurretWeaponPhase = WeaponPhase;
