/*
 * Regroups per-side opening curves and per-position perimeter curves into nested lists. Each
 * method sizes its loops from its first argument, so the other lists must hold at least as many
 * entries at each index, or the indexer throws ArgumentOutOfRangeException. An empty first list
 * gives an empty result.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Tallenex.Revit.SmartReinforcement.ReinforcementCreator
{
    public class ListCombinator
    {
        /// <summary>
        /// Flattens each opening's sides into one list, interleaved by index. With two curves per
        /// side the order is bottom0, left0, top0, right0, bottom1, left1, top1, right1, eight
        /// curves in all.
        /// </summary>
        public static List<List<Curve>> GetOpeningsOriginalCurves(
            List<List<Curve>> openingsBottomCurves,
            List<List<Curve>> openingsLeftCurves,
            List<List<Curve>> openingsTopCurves,
            List<List<Curve>> openingsRightCurves)
        {
            List<List<Curve>> openingsCurves = new List<List<Curve>>();

            for (int j = 0; j < openingsBottomCurves.Count; j++)
            {
                var openingCurves = new List<Curve>();
                for (int i = 0; i < openingsBottomCurves[j].Count; i++) 
                {
                    openingCurves.Add(openingsBottomCurves[j][i]);
                    openingCurves.Add(openingsLeftCurves[j][i]);
                    openingCurves.Add(openingsTopCurves[j][i]);
                    openingCurves.Add(openingsRightCurves[j][i]);
                }

                openingsCurves.Add(openingCurves);
            }

            return openingsCurves;
        }


        /// <summary>
        /// Keeps each side as a whole list, in the order bottom, left, top, right. The inner lists
        /// are the callers' own objects, so changing them later changes the result.
        /// </summary>
        public static List<List<List<Curve>>> GetOpeningsOriginalUCurves(
            List<List<Curve>> openingsBottomCurves,
            List<List<Curve>> openingsLeftCurves,
            List<List<Curve>> openingsTopCurves,
            List<List<Curve>> openingsRightCurves)
        {
            List<List<List<Curve>>> openingsCurves = new List<List<List<Curve>>>();

            for (int j = 0; j < openingsBottomCurves.Count; j++)
            {
                var openingCurves = new List<List<Curve>>();

                openingCurves.Add(openingsBottomCurves[j]);
                openingCurves.Add(openingsLeftCurves[j]);
                openingCurves.Add(openingsTopCurves[j]);
                openingCurves.Add(openingsRightCurves[j]);

                openingsCurves.Add(openingCurves);
            }

            return openingsCurves;
        }

        /// <summary>
        /// Element i of the result is the triple first[i], mid[i], last[i].
        /// </summary>
        public static List<List<Curve>> GetPerimeterOriginalUCurves(
            List<Curve> firstCurves,
            List<Curve> midCurves,
            List<Curve> lastCurves)
        {
            var perimOriginalCurves = new List<List<Curve>>();

            for (int i = 0; i < firstCurves.Count; i++)
            {
                var curves = new List<Curve>();

                curves.Add(firstCurves[i]);
                curves.Add(midCurves[i]);
                curves.Add(lastCurves[i]);

                perimOriginalCurves.Add(curves);
            }

            return perimOriginalCurves;
        }
    }
}
