namespace DordeZa.GeometryAnalyzer.Models;

public class CutInfo
{
}

public class FaceInfo
{
}
