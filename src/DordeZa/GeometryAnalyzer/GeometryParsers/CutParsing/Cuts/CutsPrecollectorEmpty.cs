/*
 * Supplies cuts without examining the element or faces, returning whatever list Cuts currently
 * holds.
 */
using DordeZa.GeometryAnalyzer.GeometryParsers.BeamParsers.Interfaces;
using DordeZa.GeometryAnalyzer.Models;

namespace DordeZa.GeometryAnalyzer.GeometryParsers.CutParsing.Cuts;
public class CutsPrecollectorEmpty
	: ICutsPrecollector
{
	public List<CutInfo> Cuts { get; set; } = [];

	public List<CutInfo> CollectPossibleCuts(IParsedElement parsedElement, List<FaceInfo> allFacesCur)
	{
		// Returns the same list instance, not a copy, so callers' changes show up in Cuts.
		return Cuts;
	}
}
