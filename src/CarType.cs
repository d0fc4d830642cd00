/// <summary>
/// One value a car of the shop, in its order: the cast of a car index gives its type.
/// </summary>
public enum CarType {
	normal,
	suv,
	sports,
	racing
}
