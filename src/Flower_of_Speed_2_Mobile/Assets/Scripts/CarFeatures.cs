// 车的特性（PropertyAppend.append_feature）
public enum CarFeatures {
	/// <summary>
	/// The values follow the declaration order: feature_normal is 0 and feature_shelterpuddle is 4.
	/// </summary>
	feature_normal,
	feature_lightningrod,
	feature_sheltergrass,
	feature_eatmouse,
	feature_shelterpuddle
}
