/// <summary>
/// Rope option enums: render type, joint kind, collider shape, constrained plane.
/// </summary>
public enum BasicRopeTypes{
	NONE=0,
	Line=1,
	Prefab=2,
	Mesh=3,
	Cloth=4
}

public enum RopeAttachmentJointType{
	Fixed=0,
	Hinge=1
}

public enum RopeColliderType{
	DEFAULT=0,
	Sphere=1,
	Capsule=2
}

public enum RopeConstraint{
	NONE=0,
	X_Y=1,
	Y_Z=2,
	Z_X=3
}
