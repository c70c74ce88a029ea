using System;
using System.Collections.Generic;
using Teigha.DatabaseServices;

namespace GaldeVik
{
    /// <summary>
    /// Reads the model space of a drawing database.
    /// </summary>
    internal static class DatabaseHelper
    {
        /// <summary>
        /// The entities of model space in drawing order. Erased entities are left out.
        /// </summary>
        public static IEnumerable<Entity> ModelSpaceEntities(Database database)
        {
            ObjectId modelSpaceId;
            using (BlockTable bt = (BlockTable)database.BlockTableId.GetObject(OpenMode.ForRead))
            {
                modelSpaceId = bt[BlockTableRecord.ModelSpace];
            }
            BlockTableRecord btr = (BlockTableRecord)modelSpaceId.GetObject(OpenMode.ForRead);
            foreach (ObjectId id in btr)
            {
                if (id.IsErased)
                {
                    continue;
                }
                Entity entity = id.GetObject(OpenMode.ForRead) as Entity;
                if (entity != null)
                {
                    yield return entity;
                }
            }
        }

        /// <summary>
        /// The length of one drawing unit in meters, from the drawing's insertion units. A
        /// drawing without units counts as drawn in meters.
        /// </summary>
        public static double GetModelSpaceUnitAsMeters(Database database)
        {
            switch (database.Insunits)
            {
                case UnitsValue.Millimeters:
                    return 0.001;
                case UnitsValue.Centimeters:
                    return 0.01;
                case UnitsValue.Kilometers:
                    return 1000;
                case UnitsValue.Inches:
                    return 0.0254;
                case UnitsValue.Feet:
                    return 0.3048;
                default:
                    return 1;
            }
        }
    }
}
