namespace DordeZa.Geometry;

/// <summary>
/// The end of a curve: Start is end point 0, End is end point 1.
/// </summary>
public enum End
{
    Start,
    End
}
