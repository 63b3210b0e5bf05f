// Stand-in for the Apache Thrift C# runtime, written for this project: Thrift's standard JSON
// protocol. A message is [1,"name",type,seqid,{...}], a field "id":{"tp":value}, a list or set
// ["tp",n,...], a map ["ktp","vtp",n,{...}] with keys as strings, binary as unpadded base64.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Thrift.Transport;

namespace Thrift.Protocol
{
    public class TJSONProtocol : TProtocol
    {
        /// <summary>
        /// Where the next value sits: the separator before it, and whether a number there must be
        /// quoted (as an object key).
        /// </summary>
        private class Context
        {
            public virtual byte? Separator() { return null; }
            public virtual bool EscapeNumbers { get { return false; } }
        }

        /// <summary>Array items: ',' before each but the first.</summary>
        private class ListContext : Context
        {
            private bool first = true;

            public override byte? Separator()
            {
                if (first) { first = false; return null; }
                return (byte)',';
            }
        }

        /// <summary>Object members: key ':' value ',' key ... Keys are quoted.</summary>
        private class PairContext : Context
        {
            private bool first = true;
            private bool atKey = true;

            public override byte? Separator()
            {
                if (first) { first = false; atKey = true; return null; }
                atKey = !atKey;
                return atKey ? (byte)',' : (byte)':';
            }

            public override bool EscapeNumbers { get { return atKey; } }
        }

        private readonly Stack<Context> contexts = new Stack<Context>();
        private Context context = new Context();
        private readonly byte[] one = new byte[1];
        private bool hasPeeked;
        private byte peeked;

        public TJSONProtocol(TTransport trans) : base(trans) { }

        private void ResetContext()
        {
            contexts.Clear();
            context = new Context();
            hasPeeked = false;
        }

        private void PushContext(Context c)
        {
            contexts.Push(context);
            context = c;
        }

        private void PopContext()
        {
            context = contexts.Pop();
        }

        private static string TypeName(TType type)
        {
            switch (type)
            {
                case TType.Bool: return "tf";
                case TType.Byte: return "i8";
                case TType.I16: return "i16";
                case TType.I32: return "i32";
                case TType.I64: return "i64";
                case TType.Double: return "dbl";
                case TType.String: return "str";
                case TType.Struct: return "rec";
                case TType.Map: return "map";
                case TType.Set: return "set";
                case TType.List: return "lst";
                default: throw new TProtocolException(TProtocolException.NOT_IMPLEMENTED, "unknown type " + type);
            }
        }

        private static TType TypeOf(string name)
        {
            switch (name)
            {
                case "tf": return TType.Bool;
                case "i8": return TType.Byte;
                case "i16": return TType.I16;
                case "i32": return TType.I32;
                case "i64": return TType.I64;
                case "dbl": return TType.Double;
                case "str": return TType.String;
                case "rec": return TType.Struct;
                case "map": return TType.Map;
                case "set": return TType.Set;
                case "lst": return TType.List;
                default: throw new TProtocolException(TProtocolException.INVALID_DATA, "unknown type name " + name);
            }
        }

        // ---- writing ----

        private void WriteRaw(byte b)
        {
            one[0] = b;
            trans.Write(one, 0, 1);
        }

        private void WriteRaw(string ascii)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(ascii);
            trans.Write(bytes, 0, bytes.Length);
        }

        private void WriteSeparator()
        {
            byte? separator = context.Separator();
            if (separator.HasValue) { WriteRaw(separator.Value); }
        }

        private void WriteJSONString(byte[] utf8)
        {
            WriteSeparator();
            WriteRaw((byte)'"');
            foreach (byte b in utf8)
            {
                switch (b)
                {
                    case (byte)'"': WriteRaw("\\\""); break;
                    case (byte)'\\': WriteRaw("\\\\"); break;
                    case (byte)'\b': WriteRaw("\\b"); break;
                    case (byte)'\f': WriteRaw("\\f"); break;
                    case (byte)'\n': WriteRaw("\\n"); break;
                    case (byte)'\r': WriteRaw("\\r"); break;
                    case (byte)'\t': WriteRaw("\\t"); break;
                    default:
                        if (b < 0x20) { WriteRaw("\\u00" + b.ToString("x2")); }
                        else { WriteRaw(b); }
                        break;
                }
            }
            WriteRaw((byte)'"');
        }

        private void WriteJSONNumber(string text, bool quote)
        {
            WriteSeparator();
            quote = quote || context.EscapeNumbers;
            if (quote) { WriteRaw((byte)'"'); }
            WriteRaw(text);
            if (quote) { WriteRaw((byte)'"'); }
        }

        private void WriteJSONInteger(long value)
        {
            WriteJSONNumber(value.ToString(CultureInfo.InvariantCulture), false);
        }

        private void WriteStartOf(byte open, Context c)
        {
            WriteSeparator();
            WriteRaw(open);
            PushContext(c);
        }

        private void WriteEndOf(byte close)
        {
            PopContext();
            WriteRaw(close);
        }

        public override void WriteMessageBegin(TMessage message)
        {
            ResetContext();
            WriteStartOf((byte)'[', new ListContext());
            WriteJSONInteger(1);
            WriteJSONString(Encoding.UTF8.GetBytes(message.Name));
            WriteJSONInteger((long)message.Type);
            WriteJSONInteger(message.SeqID);
        }

        public override void WriteMessageEnd() { WriteEndOf((byte)']'); }

        public override void WriteStructBegin(TStruct struc) { WriteStartOf((byte)'{', new PairContext()); }

        public override void WriteStructEnd() { WriteEndOf((byte)'}'); }

        public override void WriteFieldBegin(TField field)
        {
            WriteJSONInteger(field.ID);
            WriteStartOf((byte)'{', new PairContext());
            WriteJSONString(Encoding.ASCII.GetBytes(TypeName(field.Type)));
        }

        public override void WriteFieldEnd() { WriteEndOf((byte)'}'); }

        public override void WriteFieldStop() { }

        public override void WriteMapBegin(TMap map)
        {
            WriteStartOf((byte)'[', new ListContext());
            WriteJSONString(Encoding.ASCII.GetBytes(TypeName(map.KeyType)));
            WriteJSONString(Encoding.ASCII.GetBytes(TypeName(map.ValueType)));
            WriteJSONInteger(map.Count);
            WriteStartOf((byte)'{', new PairContext());
        }

        public override void WriteMapEnd()
        {
            WriteEndOf((byte)'}');
            WriteEndOf((byte)']');
        }

        public override void WriteListBegin(TList list)
        {
            WriteStartOf((byte)'[', new ListContext());
            WriteJSONString(Encoding.ASCII.GetBytes(TypeName(list.ElementType)));
            WriteJSONInteger(list.Count);
        }

        public override void WriteListEnd() { WriteEndOf((byte)']'); }

        public override void WriteSetBegin(TSet set)
        {
            WriteStartOf((byte)'[', new ListContext());
            WriteJSONString(Encoding.ASCII.GetBytes(TypeName(set.ElementType)));
            WriteJSONInteger(set.Count);
        }

        public override void WriteSetEnd() { WriteEndOf((byte)']'); }

        public override void WriteBool(bool b) { WriteJSONInteger(b ? 1 : 0); }
        public override void WriteByte(sbyte b) { WriteJSONInteger(b); }
        public override void WriteI16(short i16) { WriteJSONInteger(i16); }
        public override void WriteI32(int i32) { WriteJSONInteger(i32); }
        public override void WriteI64(long i64) { WriteJSONInteger(i64); }

        public override void WriteDouble(double d)
        {
            // NaN and the infinities are not JSON numbers, so they always go in quotes. G17 keeps
            // every bit and prints as other Thrift runtimes do.
            bool special = double.IsNaN(d) || double.IsInfinity(d);
            WriteJSONNumber(d.ToString("G17", CultureInfo.InvariantCulture), special);
        }

        public override void WriteString(string s) { WriteJSONString(Encoding.UTF8.GetBytes(s)); }

        public override void WriteBinary(byte[] b)
        {
            WriteSeparator();
            WriteRaw((byte)'"');
            WriteRaw(Convert.ToBase64String(b).TrimEnd('='));
            WriteRaw((byte)'"');
        }

        // ---- reading ----

        private byte Peek()
        {
            if (!hasPeeked)
            {
                trans.ReadAll(one, 0, 1);
                peeked = one[0];
                hasPeeked = true;
            }
            return peeked;
        }

        private byte Next()
        {
            byte b = Peek();
            hasPeeked = false;
            return b;
        }

        private void Expect(byte expected)
        {
            byte b = Next();
            if (b != expected)
            {
                throw new TProtocolException(TProtocolException.INVALID_DATA, "expected '" + (char)expected + "' but found '" + (char)b + "'");
            }
        }

        private void ReadSeparator()
        {
            byte? separator = context.Separator();
            if (separator.HasValue) { Expect(separator.Value); }
        }

        private byte[] ReadJSONString(bool separatorRead)
        {
            if (!separatorRead) { ReadSeparator(); }
            Expect((byte)'"');
            MemoryStream bytes = new MemoryStream();
            List<char> units = new List<char>();
            while (true)
            {
                byte b = Next();
                if (b == (byte)'\\' && Peek() == (byte)'u')
                {
                    Next();
                    units.Add((char)ParseHex(Encoding.ASCII.GetString(new byte[] { Next(), Next(), Next(), Next() })));
                    continue;
                }
                // \u escapes are UTF-16 units; a surrogate pair is turned into UTF-8 as one.
                if (units.Count > 0)
                {
                    byte[] encoded = Encoding.UTF8.GetBytes(units.ToArray());
                    bytes.Write(encoded, 0, encoded.Length);
                    units.Clear();
                }
                if (b == (byte)'"') { break; }
                if (b == (byte)'\\') { b = Unescape(Next()); }
                bytes.WriteByte(b);
            }
            return bytes.ToArray();
        }

        private static int ParseHex(string hex)
        {
            int value;
            if (!int.TryParse(hex, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value))
            {
                throw new TProtocolException(TProtocolException.INVALID_DATA, "bad \\u escape " + hex);
            }
            return value;
        }

        private static byte Unescape(byte b)
        {
            switch (b)
            {
                case (byte)'"': return (byte)'"';
                case (byte)'\\': return (byte)'\\';
                case (byte)'/': return (byte)'/';
                case (byte)'b': return (byte)'\b';
                case (byte)'f': return (byte)'\f';
                case (byte)'n': return (byte)'\n';
                case (byte)'r': return (byte)'\r';
                case (byte)'t': return (byte)'\t';
                default: throw new TProtocolException(TProtocolException.INVALID_DATA, "bad escape \\" + (char)b);
            }
        }

        /// <summary>
        /// Reads a number, quoted or not, as text. Unquoted digits stop at the first byte that
        /// cannot be part of a number, which is left unread.
        /// </summary>
        private string ReadJSONNumberText()
        {
            ReadSeparator();
            // This stub reads a quoted number in any position, so "5" is taken as 5 for an
            // integer, and any quoted text is parsed for a double. The library expects quotes only
            // where EscapeNumbers holds. Outside keys it accepts a quoted double only for NaN and
            // the infinities and throws otherwise.
            if (Peek() == (byte)'"') { return Encoding.UTF8.GetString(ReadJSONString(true)); }
            StringBuilder text = new StringBuilder();
            while ("+-.0123456789Ee".IndexOf((char)Peek()) >= 0) { text.Append((char)Next()); }
            return text.ToString();
        }

        private long ReadJSONInteger()
        {
            string text = ReadJSONNumberText();
            long value;
            if (!long.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value))
            {
                throw new TProtocolException(TProtocolException.INVALID_DATA, "bad integer '" + text + "'");
            }
            return value;
        }

        private void ReadStartOf(byte open, Context c)
        {
            ReadSeparator();
            Expect(open);
            PushContext(c);
        }

        private void ReadEndOf(byte close)
        {
            Expect(close);
            PopContext();
        }

        private TType ReadTypeName()
        {
            return TypeOf(Encoding.ASCII.GetString(ReadJSONString(false)));
        }

        private int ReadSize()
        {
            long size = ReadJSONInteger();
            if (size < 0 || size > int.MaxValue) { throw new TProtocolException(TProtocolException.NEGATIVE_SIZE, "bad size " + size); }
            return (int)size;
        }

        public override TMessage ReadMessageBegin()
        {
            ResetContext();
            ReadStartOf((byte)'[', new ListContext());
            if (ReadJSONInteger() != 1) { throw new TProtocolException(TProtocolException.BAD_VERSION, "message version is not 1"); }
            TMessage message = new TMessage();
            message.Name = Encoding.UTF8.GetString(ReadJSONString(false));
            message.Type = (TMessageType)ReadJSONInteger();
            message.SeqID = (int)ReadJSONInteger();
            return message;
        }

        public override void ReadMessageEnd() { ReadEndOf((byte)']'); }

        public override TStruct ReadStructBegin()
        {
            ReadStartOf((byte)'{', new PairContext());
            return new TStruct();
        }

        public override void ReadStructEnd() { ReadEndOf((byte)'}'); }

        public override TField ReadFieldBegin()
        {
            TField field = new TField();
            if (Peek() == (byte)'}')
            {
                field.Type = TType.Stop;
                return field;
            }
            field.ID = (short)ReadJSONInteger();
            ReadStartOf((byte)'{', new PairContext());
            field.Type = ReadTypeName();
            return field;
        }

        public override void ReadFieldEnd() { ReadEndOf((byte)'}'); }

        public override TMap ReadMapBegin()
        {
            ReadStartOf((byte)'[', new ListContext());
            TType keyType = ReadTypeName();
            TType valueType = ReadTypeName();
            int count = ReadSize();
            ReadStartOf((byte)'{', new PairContext());
            return new TMap(keyType, valueType, count);
        }

        public override void ReadMapEnd()
        {
            ReadEndOf((byte)'}');
            ReadEndOf((byte)']');
        }

        public override TList ReadListBegin()
        {
            ReadStartOf((byte)'[', new ListContext());
            TType elementType = ReadTypeName();
            return new TList(elementType, ReadSize());
        }

        public override void ReadListEnd() { ReadEndOf((byte)']'); }

        public override TSet ReadSetBegin()
        {
            ReadStartOf((byte)'[', new ListContext());
            TType elementType = ReadTypeName();
            return new TSet(elementType, ReadSize());
        }

        public override void ReadSetEnd() { ReadEndOf((byte)']'); }

        public override bool ReadBool() { return ReadJSONInteger() != 0; }
        public override sbyte ReadByte() { return (sbyte)ReadJSONInteger(); }
        public override short ReadI16() { return (short)ReadJSONInteger(); }
        public override int ReadI32() { return (int)ReadJSONInteger(); }
        public override long ReadI64() { return ReadJSONInteger(); }

        public override double ReadDouble()
        {
            string text = ReadJSONNumberText();
            double value;
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                throw new TProtocolException(TProtocolException.INVALID_DATA, "bad double '" + text + "'");
            }
            return value;
        }

        public override string ReadString() { return Encoding.UTF8.GetString(ReadJSONString(false)); }

        public override byte[] ReadBinary()
        {
            string text = Encoding.ASCII.GetString(ReadJSONString(false)).TrimEnd('=');
            if (text.Length % 4 == 1) { throw new TProtocolException(TProtocolException.INVALID_DATA, "bad base64 length"); }
            return Convert.FromBase64String(text + new string('=', (4 - text.Length % 4) % 4));
        }
    }
}
