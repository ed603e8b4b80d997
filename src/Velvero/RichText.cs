/*
 * Builds rich text markup strings by wrapping any object's text in bold, italic, size or color
 * tags. Every public helper goes through the private Tag method, which splits the text at newline
 * characters and wraps each line in its own opening and closing pair. The named color helpers pass
 * a fixed eight-digit RRGGBBAA hex value, all with full alpha, as the color attribute. The nested
 * tag classes hold the literal tag strings, built once from the Token names.
 */
using System.Text;

namespace Velvero {
    public class RichText {
        /// <summary>
        /// Tag names shared by OpenTags, CloseTags and the Tag method, so every form of a tag uses
        /// the same spelling.
        /// </summary>
        public class Token {
            public const string Bold = "b";
            public const string Italic = "i";
            public const string Size = "size";
            public const string Color = "color";
        }

        public class OpenTags {
            public static string Bold = string.Format("<{0}>", Token.Bold);
            public static string Italic = string.Format("<{0}>", Token.Italic);
            /// <summary>
            /// Size and Color opening tags stop at the equals sign, so the attribute value and the
            /// closing bracket still have to be appended after them.
            /// </summary>
            public static string Size = string.Format("<{0}=", Token.Size);
            public static string Color = string.Format("<{0}=", Token.Color);
        }

        public class CloseTags {
            public static string Bold = string.Format("</{0}>", Token.Bold);
            public static string Italic = string.Format("</{0}>", Token.Italic);
            public static string Size = string.Format("</{0}>", Token.Size);
            public static string Color = string.Format("</{0}>", Token.Color);
        }

        public static string Bold(object obj) {
            return Tag(obj, Token.Bold);
        }

        public static string Italic(object obj) {
            return Tag(obj, Token.Italic);
        }

        /// <summary>
        /// The size is written as given, so Size("Hi", 20) returns
        /// "&lt;size=20&gt;Hi&lt;/size&gt;".
        /// </summary>
        public static string Size(object obj, int size) {
            return Tag(obj, Token.Size, size);
        }

        /// <summary>
        /// The color string is inserted without any check, so both a name such as "red" and a hex
        /// value such as "#ff0000ff" pass through as written.
        /// </summary>
        public static string Color(object obj, string color) {
            return Tag(obj, Token.Color, color);
        }

        /// <summary>
        /// Aqua and Cyan produce identical markup because they use the same hex value.
        /// </summary>
        public static string Aqua(object obj) {
            return Tag(obj, Token.Color, "#00ffffff");
        }

        public static string Black(object obj) {
            return Tag(obj, Token.Color, "#000000ff");
        }

        public static string Blue(object obj) {
            return Tag(obj, Token.Color, "#0000ffff");
        }

        public static string Brown(object obj) {
            return Tag(obj, Token.Color, "#a52a2aff");
        }

        public static string Cyan(object obj) {
            return Tag(obj, Token.Color, "#00ffffff");
        }

        public static string DarkBlue(object obj) {
            return Tag(obj, Token.Color, "#0000a0ff");
        }

        public static string Green(object obj) {
            return Tag(obj, Token.Color, "#008000ff");
        }

        public static string Grey(object obj) {
            return Tag(obj, Token.Color, "#808080ff");
        }

        public static string LightBlue(object obj) {
            return Tag(obj, Token.Color, "#add8e6ff");
        }

        public static string Lime(object obj) {
            return Tag(obj, Token.Color, "#00ff00ff");
        }

        public static string Magenta(object obj) {
            return Tag(obj, Token.Color, "#ff00ffff");
        }

        public static string Maroon(object obj) {
            return Tag(obj, Token.Color, "#800000ff");
        }

        public static string Navy(object obj) {
            return Tag(obj, Token.Color, "#000080ff");
        }

        public static string Olive(object obj) {
            return Tag(obj, Token.Color, "#808000ff");
        }

        public static string Orange(object obj) {
            return Tag(obj, Token.Color, "#ffa500ff");
        }

        public static string Purple(object obj) {
            return Tag(obj, Token.Color, "#800080ff");
        }

        public static string Red(object obj) {
            return Tag(obj, Token.Color, "#ff0000ff");
        }

        public static string Silver(object obj) {
            return Tag(obj, Token.Color, "#c0c0c0ff");
        }

        public static string Teal(object obj) {
            return Tag(obj, Token.Color, "#008080ff");
        }

        public static string White(object obj) {
            return Tag(obj, Token.Color, "#ffffffff");
        }

        public static string Yellow(object obj) {
            return Tag(obj, Token.Color, "#ffff00ff");
        }

        #region Private methods
        /// <summary>
        /// Returns an empty string when obj is null. Otherwise it splits obj's text at each newline
        /// and gives every line its own tag pair, adding "=attribute" inside the opening tag when
        /// an attribute is passed. For example, Tag("a\nb", "b") yields
        /// "&lt;b&gt;a&lt;/b&gt;\n&lt;b&gt;b&lt;/b&gt;". Tag("x", "size", 12) yields
        /// "&lt;size=12&gt;x&lt;/size&gt;".
        /// </summary>
        private static string Tag(object obj, string token, object attribute = null) {
            StringBuilder sb = new StringBuilder();
            if (obj != null) {
                // Split always returns at least one element, so lines[0] exists. Empty text
                // therefore still produces a tag pair with nothing between the tags, such as
                // "<b></b>".
                string[] lines = obj.ToString().Split('\n');
                if (attribute == null) {
                    sb.Append("<").Append(token).Append(">").Append(lines[0]).Append("</").Append(token).Append(">");
                    for (int i = 1; i < lines.Length; i++) {
                        sb.Append("\n").Append("<").Append(token).Append(">").Append(lines[i]).Append("</").Append(token).Append(">");
                    }
                }
                else {
                    // The attribute goes through StringBuilder.Append(object), so its ToString
                    // form is what ends up inside the tag.
                    sb.Append("<").Append(token).Append("=").Append(attribute).Append(">").Append(lines[0]).Append("</").Append(token).Append(">");
                    for (int i = 1; i < lines.Length; i++) {
                        sb.Append("\n").Append("<").Append(token).Append("=").Append(attribute).Append(">").Append(lines[i]).Append("</").Append(token).Append(">");
                    }
                }
            }
            return sb.ToString();
        }
        #endregion
    }
}
