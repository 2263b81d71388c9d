/// <summary>
/// Byte-sized asset action codes; zero means nil, the rest run 1 to 5.
/// </summary>
public enum AssetAction : byte {
	ENUM_NIL_ASSET_ACTION = 0,

	ENUM_DISCARD_ASSET_ACTION,
	ENUM_TRANSFER_ASSET_ACTION,
	ENUM_UPGRADE_ASSET_ACTION,
	ENUM_ACQUIRE_ASSET_ACTION,
	ENUM_EQUIP_ASSET_ACTION,
};
