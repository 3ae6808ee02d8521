using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.PowerPoint;

namespace OneKeyToolsPlus
{
    /// <summary>
    /// Finds the shapes alike to a given one for SimSel: the same type and auto-shape type, the
    /// same size to the point, and the same fill and line.
    /// </summary>
    public class PlusSmart
    {
        public List<Shape> ShapeSimilar(Shape shape, ShapeRange range) => Similar(shape, range);

        public List<Shape> ShapeSimilarGroup(Shape shape, IEnumerable groupItems) => Similar(shape, groupItems);

        /// <summary>
        /// The given shape is among the candidates and is returned with the others; with no other
        /// alike shape the list is empty.
        /// </summary>
        private static List<Shape> Similar(Shape shape, IEnumerable shapes)
        {
            string key = Key(shape);
            List<Shape> ls = shapes.Cast<Shape>().Where(s => Key(s) == key).ToList();
            return ls.Count > 1 ? ls : new List<Shape>();
        }

        private static string Key(Shape s) => string.Join("|", s.Type, s.AutoShapeType, Math.Round(s.Width), Math.Round(s.Height),
            s.Fill.Visible, s.Fill.Type, s.Fill.ForeColor.RGB, s.Line.Visible, s.Line.ForeColor.RGB, s.Line.Weight);
    }
}
