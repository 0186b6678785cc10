/*
 * Declares a form class that holds only an empty constructor and three nested enumerations of
 * named codes, with no state or logic of its own.
 */
namespace DordeZa.Revit.Extentions.VB
{
    class FormElementsBid
    {
        public FormElementsBid()
        {
        }

        /// <summary>
        /// Members take implicit values counting up from zero in declaration order, so None is 0
        /// and ExplodeWall is 26; inserting a member mid-list shifts every later value.
        /// </summary>
        internal enum ExitCodes
        {
            None,
            AdjustView,
            PickElement,
            Configuration,
            AnalyseAreas,
            ChooseCategory,
            Changed,
            AnalyseQuantities,
            ConfigureGrouping,
            InsertComponents,
            RoomNumbering,
            SpaceNumbering,
            SetAreaName,
            SetAreaNumber,
            BackToEnergy,
            CalculateThermalLossParameters,
            Loading,
            ReplaceWindowWithWindow,
            ReplaceCurtWallWithWindow,
            ReplaceDoorWithDoor,
            ModifyWindowAssembly,
            ModifyDoorAssembly,
            AddWindowToCurtainWall,
            ResizeAssemblyByWindow,
            ResizeWindowByAssembly,
            DataInit,
            ExplodeWall,
        }
        /// <summary>
        /// Explicit values keep each number fixed if members are reordered.
        /// </summary>
        private enum ModificationModes
        {
            None = 0,
            ChangeValues = 1,
            ChangeMaterial = 2,
            ChangeFamilyType = 3,
            ChangeEnergyGroup = 4,
        }
        /// <summary>
        /// Normal is 0, so it is the default value of an unassigned WorkMode field.
        /// </summary>
        public enum WorkMode { Normal = 0, FromAnalyseEnergy = 1, ModifyEnergy = 2 }
    }
}
