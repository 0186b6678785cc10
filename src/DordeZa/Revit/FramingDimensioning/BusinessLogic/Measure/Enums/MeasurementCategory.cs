namespace DordeZa.Revit.FramingDimensioning.BusinessLogic.Measure.Enums;

/// <summary>
/// None, the default, is any measurement that is not sloped.
/// </summary>
public enum MeasurementCategory
{
    None,
    Sloped
}
