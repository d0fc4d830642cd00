/// <summary>
/// Indexes RoadPoolScript.roadTypeTextures and the tyre buttons; a tyre suits the terrain of the same value.
/// </summary>
public enum TerrainType {
	normal,
	mud,
	sand,
	snow
}
