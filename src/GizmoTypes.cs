/// <summary>
/// Three enums: gizmo kinds, axes plus a center, and drag directions.
/// </summary>
public enum GizmoTypes{
    Position,
    Rotation,
    Scale
}
public enum GizmoAxis{
    Center,
    X,
    Y,
    Z
}
public enum GizmoControl{
    Horizontal,
    Vertical,
    Both
}
