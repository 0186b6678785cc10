/*
 * Supplies the elements of a Revit document that match a Type fixed at construction, through the
 * value-provider interface.
 */
using System;
using System.Collections.Generic;
using DordeZa.Common.ValueProviders.Interfaces;
using DordeZa.ElementUtils;
using Autodesk.Revit.DB;

namespace DordeZa.BimCore.Services.ElementProviders;

public class ElementsProviderOfType : IValueProvider<Document, List<Element>>
{
    private Type _type;

    public ElementsProviderOfType( Type type )
    {
        _type = type;
    }

    public List<Element> Provide( Document doc )
    {
        // Each call passes the given document and stored type to the collector helper; nothing is
        // cached here.
        return CollectorUtils.GetElementsOfCategoryClass( doc, _type );
    }
}
