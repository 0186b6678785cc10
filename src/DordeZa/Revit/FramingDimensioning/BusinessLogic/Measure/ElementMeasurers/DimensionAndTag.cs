/*
 * Holds a Revit dimension together with an independent tag; both are set through the constructor
 * and can be replaced later through their setters.
 */
namespace DordeZa.Revit.FramingDimensioning.BusinessLogic.Measure.ElementMeasurers;

public class DimensionAndTag(Autodesk.Revit.DB.Dimension dimension, Autodesk.Revit.DB.IndependentTag tag)
{
	#region Public Properties

	public Autodesk.Revit.DB.Dimension Dimension
	{
		get ; set ;
	} = dimension;

	public Autodesk.Revit.DB.IndependentTag Tag
	{
		get ; set ;
	} = tag;

	#endregion Public Properties
}
