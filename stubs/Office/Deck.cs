// Part of the stand-in: reads and prints the deck file, the line-based text format of the stand-in
// presentation that the host window opens and prints back after every change. It goes by property
// path over the stand-in's public properties, so the format grows with the stand-in:
//   Presentation PageSetup.SlideWidth=960          properties of the presentation
//   Slides Name="Title"                            a new item of a list (IDeckList) of the object
//     Shapes Name="A" Left=10 Fill.ForeColor.RGB=255   above it: indent two spaces per level
// A value is a number, an enum member's name, True/False or a "quoted string" (\" and \n inside).
// Printing writes only the writable values that differ from a new object's, and every shape's Name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Microsoft.Office.Interop.PowerPoint;

namespace OfficeStandIn
{
    public static class Deck
    {
        // Back references and live views (a second view of the text, the crop in frame terms) are not part of the document.
        private static readonly Type[] Skip = { typeof(Application), typeof(Presentation), typeof(Slide), typeof(Shape), typeof(DocumentWindow), typeof(Selection), typeof(ShapeRange), typeof(SlideRange), typeof(TextFrame), typeof(Crop) };

        public static Presentation Read(string text)
        {
            var pres = new Presentation();
            var stack = new List<KeyValuePair<int, object>> { new KeyValuePair<int, object>(-1, pres) };
            int n = 0;
            foreach (string raw in text.Replace("\r", "").Split('\n'))
            {
                n++;
                string line = raw.TrimEnd();
                if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
                int indent = line.Length - line.TrimStart().Length;
                List<string> tokens = Tokens(line.Trim(), n);
                while (stack.Count > 1 && stack[stack.Count - 1].Key >= indent) stack.RemoveAt(stack.Count - 1);
                object target;
                if (tokens[0] == "Presentation" && indent == 0) target = pres;
                else
                {
                    object list = Walk(stack[stack.Count - 1].Value, tokens[0], n);
                    if (!(list is IDeckList dl)) throw new FormatException($"line {n}: {tokens[0]} is not a list");
                    target = dl.AddNew();
                    stack.Add(new KeyValuePair<int, object>(indent, target));
                }
                foreach (string t in tokens.Skip(1))
                {
                    int eq = t.IndexOf('=');
                    if (eq < 0) throw new FormatException($"line {n}: expected Key=Value, got {t}");
                    string path = t.Substring(0, eq);
                    int dot = path.LastIndexOf('.');
                    object owner = dot < 0 ? target : Walk(target, path.Substring(0, dot), n);
                    SetValue(owner, path.Substring(dot + 1), Unquote(t.Substring(eq + 1)), n);
                }
            }
            return pres;
        }

        public static string Print(Presentation pres)
        {
            var sb = new StringBuilder();
            Print(sb, pres, new Presentation(), "Presentation", 0);
            return sb.ToString();
        }

        private static void Print(StringBuilder sb, object obj, object template, string keyword, int indent)
        {
            var values = new List<KeyValuePair<List<PropertyInfo>, object>>();
            var lists = new List<Tuple<List<PropertyInfo>, IDeckList, IDeckList>>();
            Collect(obj, template, new List<PropertyInfo>(), values, lists);
            sb.Append(' ', indent).Append(keyword);
            foreach (var v in values) sb.Append(' ').Append(Name(v.Key)).Append('=').Append(Format(v.Value));
            sb.Append('\n');
            foreach (var l in lists)
            {
                object itemTemplate = l.Item3.AddNew();
                // A shape's Name is always written: the template's default name could equal it.
                if (itemTemplate is Shape t) t.Name = null;
                foreach (object item in l.Item2) Print(sb, item, itemTemplate, Name(l.Item1), indent + 2);
            }
        }

        private static string Name(List<PropertyInfo> path) => string.Join(".", path.Select(p => p.Name));

        /// <summary>
        /// What the deck carries of an object, by property path: the writable values that differ
        /// from the template's, through nested stand-in objects, and the lists (also used to copy shapes).
        /// </summary>
        internal static void Collect(object obj, object template, List<PropertyInfo> path, List<KeyValuePair<List<PropertyInfo>, object>> values, List<Tuple<List<PropertyInfo>, IDeckList, IDeckList>> lists)
        {
            foreach (PropertyInfo p in obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (p.GetIndexParameters().Length > 0 || Skip.Contains(p.PropertyType) || p.PropertyType == typeof(object)) continue;
                object v = p.GetValue(obj), d = template == null ? null : p.GetValue(template);
                if (v == null) continue;
                var here = new List<PropertyInfo>(path) { p };
                if (v is IDeckList dl) lists.Add(Tuple.Create(here, dl, (IDeckList)d));
                else if (IsValue(p.PropertyType))
                {
                    if (p.SetMethod != null && p.SetMethod.IsPublic && !Equals(v, d)) values.Add(new KeyValuePair<List<PropertyInfo>, object>(here, v));
                }
                else if (p.PropertyType.Assembly == typeof(Deck).Assembly) Collect(v, d, here, values, lists);
            }
        }

        private static bool IsValue(Type t) => t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal);

        private static object Walk(object obj, string path, int n)
        {
            foreach (string part in path.Split('.'))
            {
                PropertyInfo p = obj.GetType().GetProperty(part) ?? throw new FormatException($"line {n}: no {part} on {obj.GetType().Name}");
                obj = p.GetValue(obj);
            }
            return obj;
        }

        private static void SetValue(object owner, string name, string text, int n)
        {
            PropertyInfo p = owner.GetType().GetProperty(name);
            if (p == null || p.SetMethod == null || !p.SetMethod.IsPublic) throw new FormatException($"line {n}: {name} cannot be set on {owner.GetType().Name}");
            Type t = p.PropertyType;
            object v = t == typeof(string) ? text : t.IsEnum ? Enum.Parse(t, text) : Convert.ChangeType(text, t, CultureInfo.InvariantCulture);
            p.SetValue(owner, v);
        }

        private static string Format(object v)
        {
            if (v is string s) return "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n").Replace("\r", "\\r") + "\"";
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        private static List<string> Tokens(string line, int n)
        {
            var tokens = new List<string>();
            var sb = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (quoted && c == '\\' && i + 1 < line.Length) { sb.Append(c).Append(line[++i]); continue; }
                if (c == '"') quoted = !quoted;
                if (c == ' ' && !quoted) { if (sb.Length > 0) tokens.Add(sb.ToString()); sb.Clear(); continue; }
                sb.Append(c);
            }
            if (quoted) throw new FormatException($"line {n}: unclosed quote");
            if (sb.Length > 0) tokens.Add(sb.ToString());
            return tokens;
        }

        private static string Unquote(string v)
        {
            if (v.Length < 2 || v[0] != '"') return v;
            var sb = new StringBuilder();
            for (int i = 1; i < v.Length - 1; i++)
            {
                if (v[i] == '\\' && i + 1 < v.Length - 1)
                {
                    char c = v[++i];
                    sb.Append(c == 'n' ? '\n' : c == 'r' ? '\r' : c);
                }
                else sb.Append(v[i]);
            }
            return sb.ToString();
        }
    }
}
