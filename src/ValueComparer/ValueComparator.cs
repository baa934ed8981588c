/*
 * Builds an XML description of how two object graphs differ by walking their public instance
 * properties through reflection, down to a depth limit. Compare decides for each node whether a
 * difference is reported. For a reported node, Pair, Side and Content write out each side's whole
 * value, and Content caps how deep that rendering goes. Element names come from property names or
 * from encoded type names. The result is serialized without formatting, or is empty when nothing
 * differs.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
namespace ValueComparer
{
    public class ValueComparator
    {
        public ValueComparator(int depth)
        {
            _depth = depth;
        }

        public string GetComparingString(object oldValue, object newValue)
        {
            // The root element is named after the old value's type, or after the new value's type
            // when the old value is null.
            var difference = Compare(Name(oldValue ?? newValue), oldValue, newValue, _depth);
            return difference == null ? string.Empty : difference.ToString(SaveOptions.DisableFormatting);
        }

        private static XElement Compare(string name, object oldValue, object newValue, int depth)
        {
            // A depth below zero ends the walk. A depth of 0 still compares the root, but its
            // properties are then compared at -1 and drop out.
            if (depth < 0 || Equals(oldValue, newValue))
            {
                return null;
            }
            // Nulls, mismatched types and simple values such as strings and numbers cannot be
            // compared property by property, so both sides are written out whole.
            if (oldValue == null || newValue == null || oldValue.GetType() != newValue.GetType() || IsSimple(oldValue))
            {
                return Pair(name, oldValue, newValue, depth);
            }
            if (oldValue is IEnumerable)
            {
                var pair = Pair(name, oldValue, newValue, depth);
                // Collections that Equals finds equal were handled above. Here the rendered
                // children of OldValue and NewValue decide, so two distinct lists with the same
                // contents report nothing.
                var same = pair.Elements().First().Nodes().SequenceEqual(pair.Elements().Last().Nodes(), XNode.EqualityComparer);
                return same ? null : pair;
            }
            // XElement skips null children, so only the properties that differ stay. An element
            // left with no children means no difference.
            var difference = new XElement(name, Properties(oldValue)
                .Select(property => Compare(property.Name, property.GetValue(oldValue), property.GetValue(newValue), depth - 1)));
            return difference.HasElements ? difference : null;
        }

        private static XElement Pair(string name, object oldValue, object newValue, int depth)
        {
            return new XElement(name,
                new XElement("OldValue", Side(oldValue, depth)),
                new XElement("NewValue", Side(newValue, depth)));
        }

        private static object Side(object value, int depth)
        {
            // Nulls, simple values and collections go in unwrapped. An object gets an element
            // named after its type, as in <OldValue><Person>…</Person></OldValue>.
            return value == null || IsSimple(value) || value is IEnumerable
                ? Content(value, depth)
                : new XElement(Name(value), Content(value, depth));
        }

        private static object Content(object value, int depth)
        {
            // Simple values return before the depth check. A leaf at depth 0 therefore still
            // prints, while an object or collection there comes out as an empty element.
            if (value == null || IsSimple(value))
            {
                return value;
            }
            if (depth < 1)
            {
                return null;
            }
            if (value is IEnumerable items)
            {
                return items.Cast<object>().Select(item => new XElement(Name(item), Content(item, depth - 1)));
            }
            return Properties(value)
                .Where(property => property.GetValue(value) != null)
                .Select(property => new XElement(property.Name, Content(property.GetValue(value), depth - 1)));
        }

        private static bool IsSimple(object value)
        {
            return value is IConvertible || value is IFormattable;
        }

        private static string Name(object value)
        {
            return XmlConvert.EncodeLocalName(value?.GetType().Name ?? "Null");
        }

        private static PropertyInfo[] Properties(object value)
        {
            return value.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
        }

        private readonly int _depth;
    }
}
