using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using DordeZa.Common.Model;

namespace DordeZa.Revit.ReinforcementTools.View;

/// <summary>
/// Offers the bar types of the command's document, by name, in the configurator's property grid:
/// for the settings' Revit bar-type properties, and for an IRebarBarType's DisplayModel. The
/// property grid hands in the type it converts.
/// </summary>
public class RebarBarTypeConverter(Type type) : TypeConverter
{
    private static List<RebarBarType> BarTypes() => GlobalToolHelper.DocContainer?.Document is { } document
        ? new FilteredElementCollector(document).OfClass(typeof(RebarBarType)).Cast<RebarBarType>().OrderBy(t => t.Name).ToList()
        : new List<RebarBarType>();

    private object As(RebarBarType barType) => barType != null && type == typeof(DisplayModel) ? new DisplayModel(barType.Name, barType) : barType;

    public override bool GetStandardValuesSupported(ITypeDescriptorContext context) => true;
    public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) => true;
    public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) =>
        new StandardValuesCollection(BarTypes().Select(As).ToList());

    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string);
    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) =>
        As(BarTypes().FirstOrDefault(t => t.Name == (string)value));

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) =>
        destinationType == typeof(string) ? (value as RebarBarType)?.Name ?? (value as DisplayModel)?.Name ?? "" : base.ConvertTo(context, culture, value, destinationType);
}
