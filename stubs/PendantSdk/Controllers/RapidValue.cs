// Stand-in for the pendant SDK's RAPID value types (IRapidData, UserDefined), written from the
// project's callers: values are RAPID literals (numbers, "strings", TRUE/FALSE and [..] records).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace ABB.Robotics.Controllers.RapidDomain
{
    /// <summary>
    /// A RAPID value: ToString gives its RAPID literal, FillFromString takes a new one of the same kind.
    /// </summary>
    public interface IRapidData
    {
        /// <summary>
        /// Sets the value from a RAPID literal; throws when the text does not fit the value's kind.
        /// </summary>
        void FillFromString(string newValue);
    }

    /// <summary>
    /// A record (or array) value; a component is itself a value.
    /// </summary>
    public sealed class UserDefined : IRapidData, IDisposable
    {
        private readonly IRapidData[] _components;

        internal UserDefined(IRapidData[] components)
        {
            this._components = components;
        }

        /// <summary>
        /// The components in declaration order; a record component casts to UserDefined.
        /// </summary>
        public IRapidData[] Components
        {
            get { return this._components; }
        }

        /// <summary>
        /// Takes a record literal with the same number of components, each fitting its kind.
        /// </summary>
        public void FillFromString(string newValue)
        {
            UserDefined parsed = RapidLiteral.Parse(newValue) as UserDefined;
            if (parsed == null || parsed._components.Length != this._components.Length)
            {
                throw new ArgumentException("'" + newValue + "' does not fit the record " + this);
            }
            // Checked on a copy first, so a component that does not fit leaves the value as it was.
            ((UserDefined)RapidLiteral.Parse(this.ToString())).FillComponents(parsed);
            this.FillComponents(parsed);
        }

        private void FillComponents(UserDefined parsed)
        {
            for (int i = 0; i < this._components.Length; i++)
            {
                this._components[i].FillFromString(parsed._components[i].ToString());
            }
        }

        public override string ToString()
        {
            string[] texts = new string[this._components.Length];
            for (int i = 0; i < texts.Length; i++)
            {
                texts[i] = this._components[i].ToString();
            }
            return "[" + string.Join(",", texts) + "]";
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// A num, bool or string value.
    /// </summary>
    internal sealed class RapidAtom : IRapidData
    {
        private readonly char _kind;
        private string _literal;

        internal RapidAtom(char kind, string literal)
        {
            this._kind = kind;
            this._literal = literal;
        }

        public void FillFromString(string newValue)
        {
            RapidAtom parsed = RapidLiteral.Parse(newValue) as RapidAtom;
            if (parsed == null || parsed._kind != this._kind)
            {
                throw new ArgumentException("'" + newValue + "' is not a valid " + RapidLiteral.KindName(this._kind) + " value");
            }
            this._literal = parsed._literal;
        }

        public override string ToString()
        {
            return this._literal;
        }
    }

    /// <summary>
    /// Reads RAPID literals.
    /// </summary>
    internal static class RapidLiteral
    {
        internal static string KindName(char kind)
        {
            return kind == 'n' ? "num" : kind == 'b' ? "bool" : "string";
        }

        /// <summary>
        /// Parses one whole literal; throws FormatException when the text is not one.
        /// </summary>
        internal static IRapidData Parse(string text)
        {
            int position = 0;
            IRapidData value = ParseValue(text ?? string.Empty, ref position);
            SkipSpace(text, ref position);
            if (position != text.Length)
            {
                throw new FormatException("'" + text + "' is not a RAPID value");
            }
            return value;
        }

        private static void SkipSpace(string text, ref int position)
        {
            while (position < text.Length && char.IsWhiteSpace(text[position]))
            {
                position++;
            }
        }

        private static IRapidData ParseValue(string text, ref int position)
        {
            SkipSpace(text, ref position);
            if (position < text.Length && text[position] == '[')
            {
                List<IRapidData> components = new List<IRapidData>();
                position++;
                SkipSpace(text, ref position);
                while (position < text.Length && text[position] != ']')
                {
                    components.Add(ParseValue(text, ref position));
                    SkipSpace(text, ref position);
                    if (position < text.Length && text[position] == ',')
                    {
                        position++;
                    }
                }
                if (position >= text.Length)
                {
                    throw new FormatException("'" + text + "' misses a ']'");
                }
                position++;
                return new UserDefined(components.ToArray());
            }
            if (position < text.Length && text[position] == '"')
            {
                StringBuilder literal = new StringBuilder("\"");
                position++;
                while (true)
                {
                    if (position >= text.Length)
                    {
                        throw new FormatException("'" + text + "' misses a closing quote");
                    }
                    char c = text[position++];
                    literal.Append(c);
                    if (c == '"')
                    {
                        if (position < text.Length && text[position] == '"')
                        {
                            literal.Append('"');
                            position++;
                            continue;
                        }
                        return new RapidAtom('s', literal.ToString());
                    }
                }
            }
            int start = position;
            while (position < text.Length && text[position] != ',' && text[position] != ']' && !char.IsWhiteSpace(text[position]))
            {
                position++;
            }
            string word = text.Substring(start, position - start);
            if (word == "TRUE" || word == "FALSE")
            {
                return new RapidAtom('b', word);
            }
            double number;
            if (!double.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                throw new FormatException("'" + word + "' is not a RAPID value");
            }
            return new RapidAtom('n', number.ToString("R", CultureInfo.InvariantCulture));
        }
    }
}
