// Stand-in for the Apache Thrift C# runtime, written for this project: only the members the
// project's generated code calls (types, exceptions, protocol base, memory and stream transports).
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Thrift.Protocol;
using Thrift.Transport;

namespace Thrift
{
    public class TException : Exception
    {
        public TException() { }
        public TException(string message) : base(message) { }
        public TException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>
    /// Error sent in place of a result: struct { 1: string message, 2: i32 type }.
    /// </summary>
    public class TApplicationException : TException
    {
        public enum ExceptionType
        {
            Unknown = 0,
            UnknownMethod = 1,
            InvalidMessageType = 2,
            WrongMethodName = 3,
            BadSequenceID = 4,
            MissingResult = 5,
            InternalError = 6,
            ProtocolError = 7,
            InvalidTransform = 8,
            InvalidProtocol = 9,
            UnsupportedClientType = 10
        }

        public TApplicationException() { }
        public TApplicationException(ExceptionType type) { Type = type; }
        public TApplicationException(ExceptionType type, string message) : base(message) { Type = type; }

        public ExceptionType Type { get; private set; }

        public static TApplicationException Read(TProtocol iprot)
        {
            string message = null;
            ExceptionType type = ExceptionType.Unknown;
            iprot.ReadStructBegin();
            while (true)
            {
                TField field = iprot.ReadFieldBegin();
                if (field.Type == TType.Stop) { break; }
                if (field.ID == 1 && field.Type == TType.String) { message = iprot.ReadString(); }
                else if (field.ID == 2 && field.Type == TType.I32) { type = (ExceptionType)iprot.ReadI32(); }
                else { TProtocolUtil.Skip(iprot, field.Type); }
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
            return new TApplicationException(type, message);
        }

        public void Write(TProtocol oprot)
        {
            oprot.WriteStructBegin(new TStruct("TApplicationException"));
            if (!string.IsNullOrEmpty(Message))
            {
                oprot.WriteFieldBegin(new TField("message", TType.String, 1));
                oprot.WriteString(Message);
                oprot.WriteFieldEnd();
            }
            oprot.WriteFieldBegin(new TField("type", TType.I32, 2));
            oprot.WriteI32((int)Type);
            oprot.WriteFieldEnd();
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }
    }

    public interface TProcessor
    {
        bool Process(TProtocol iprot, TProtocol oprot);
    }
}

namespace Thrift.Collections
{
    /// <summary>
    /// Element-wise equality and hashing for generated Equals/GetHashCode. Elements that are
    /// themselves collections (but not strings) are compared element-wise too.
    /// </summary>
    public static class TCollections
    {
        public static bool Equals(IEnumerable first, IEnumerable second)
        {
            if (first == null && second == null) { return true; }
            if (first == null || second == null) { return false; }
            IEnumerator a = first.GetEnumerator();
            IEnumerator b = second.GetEnumerator();
            while (true)
            {
                bool hasA = a.MoveNext();
                bool hasB = b.MoveNext();
                if (hasA != hasB) { return false; }
                if (!hasA) { return true; }
                if (IsCollection(a.Current) && IsCollection(b.Current))
                {
                    if (!Equals((IEnumerable)a.Current, (IEnumerable)b.Current)) { return false; }
                }
                else if (!object.Equals(a.Current, b.Current)) { return false; }
            }
        }

        public static int GetHashCode(IEnumerable enumerable)
        {
            if (enumerable == null) { return 0; }
            int hash = 0;
            foreach (object item in enumerable)
            {
                int itemHash = IsCollection(item) ? GetHashCode((IEnumerable)item) : (item == null ? 0 : item.GetHashCode());
                hash = unchecked(hash * 397) ^ itemHash;
            }
            return hash;
        }

        private static bool IsCollection(object o)
        {
            return o is IEnumerable && !(o is string);
        }
    }
}

namespace Thrift.Protocol
{
    public enum TType : byte
    {
        Stop = 0,
        Void = 1,
        Bool = 2,
        Byte = 3,
        Double = 4,
        I16 = 6,
        I32 = 8,
        I64 = 10,
        String = 11,
        Struct = 12,
        Map = 13,
        Set = 14,
        List = 15
    }

    public enum TMessageType
    {
        Call = 1,
        Reply = 2,
        Exception = 3,
        Oneway = 4
    }

    public interface TAbstractBase
    {
        void Write(TProtocol oprot);
    }

    public interface TBase : TAbstractBase
    {
        void Read(TProtocol iprot);
    }

    public struct TStruct
    {
        public TStruct(string name) : this() { Name = name; }
        public string Name { get; set; }
    }

    public struct TField
    {
        public TField(string name, TType type, short id) : this() { Name = name; Type = type; ID = id; }
        public string Name { get; set; }
        public TType Type { get; set; }
        public short ID { get; set; }
    }

    public struct TList
    {
        public TList(TType elementType, int count) : this() { ElementType = elementType; Count = count; }
        public TType ElementType { get; set; }
        public int Count { get; set; }
    }

    public struct TSet
    {
        public TSet(TType elementType, int count) : this() { ElementType = elementType; Count = count; }
        public TType ElementType { get; set; }
        public int Count { get; set; }
    }

    public struct TMap
    {
        public TMap(TType keyType, TType valueType, int count) : this() { KeyType = keyType; ValueType = valueType; Count = count; }
        public TType KeyType { get; set; }
        public TType ValueType { get; set; }
        public int Count { get; set; }
    }

    public struct TMessage
    {
        public TMessage(string name, TMessageType type, int seqid) : this() { Name = name; Type = type; SeqID = seqid; }
        public string Name { get; set; }
        public TMessageType Type { get; set; }
        public int SeqID { get; set; }
    }

    public class TProtocolException : TException
    {
        public const int UNKNOWN = 0;
        public const int INVALID_DATA = 1;
        public const int NEGATIVE_SIZE = 2;
        public const int SIZE_LIMIT = 3;
        public const int BAD_VERSION = 4;
        public const int NOT_IMPLEMENTED = 5;
        public const int DEPTH_LIMIT = 6;

        public TProtocolException() { }
        public TProtocolException(int type) : base("protocol error " + type) { Type = type; }
        public TProtocolException(int type, string message) : base(message) { Type = type; }
        public TProtocolException(string message) : base(message) { }

        public int Type { get; private set; }
    }

    /// <summary>
    /// Reads and writes Thrift values on a transport. The constructor only keeps the transport,
    /// which may still be empty (a DiscardableTransport filled in later).
    /// </summary>
    public abstract class TProtocol : IDisposable
    {
        protected TTransport trans;

        protected TProtocol(TTransport trans)
        {
            this.trans = trans;
        }

        public TTransport Transport
        {
            get { return trans; }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && trans != null) { trans.Dispose(); }
        }

        public abstract void WriteMessageBegin(TMessage message);
        public abstract void WriteMessageEnd();
        public abstract void WriteStructBegin(TStruct struc);
        public abstract void WriteStructEnd();
        public abstract void WriteFieldBegin(TField field);
        public abstract void WriteFieldEnd();
        public abstract void WriteFieldStop();
        public abstract void WriteMapBegin(TMap map);
        public abstract void WriteMapEnd();
        public abstract void WriteListBegin(TList list);
        public abstract void WriteListEnd();
        public abstract void WriteSetBegin(TSet set);
        public abstract void WriteSetEnd();
        public abstract void WriteBool(bool b);
        public abstract void WriteByte(sbyte b);
        public abstract void WriteI16(short i16);
        public abstract void WriteI32(int i32);
        public abstract void WriteI64(long i64);
        public abstract void WriteDouble(double d);
        public abstract void WriteBinary(byte[] b);

        public virtual void WriteString(string s)
        {
            WriteBinary(Encoding.UTF8.GetBytes(s));
        }

        public abstract TMessage ReadMessageBegin();
        public abstract void ReadMessageEnd();
        public abstract TStruct ReadStructBegin();
        public abstract void ReadStructEnd();
        public abstract TField ReadFieldBegin();
        public abstract void ReadFieldEnd();
        public abstract TMap ReadMapBegin();
        public abstract void ReadMapEnd();
        public abstract TList ReadListBegin();
        public abstract void ReadListEnd();
        public abstract TSet ReadSetBegin();
        public abstract void ReadSetEnd();
        public abstract bool ReadBool();
        public abstract sbyte ReadByte();
        public abstract short ReadI16();
        public abstract int ReadI32();
        public abstract long ReadI64();
        public abstract double ReadDouble();
        public abstract byte[] ReadBinary();

        public virtual string ReadString()
        {
            return Encoding.UTF8.GetString(ReadBinary());
        }
    }

    public static class TProtocolUtil
    {
        /// <summary>
        /// Reads and drops one value of the given type, nested values included.
        /// </summary>
        public static void Skip(TProtocol prot, TType type)
        {
            switch (type)
            {
                case TType.Bool: prot.ReadBool(); break;
                case TType.Byte: prot.ReadByte(); break;
                case TType.I16: prot.ReadI16(); break;
                case TType.I32: prot.ReadI32(); break;
                case TType.I64: prot.ReadI64(); break;
                case TType.Double: prot.ReadDouble(); break;
                // Read as a string, which both protocols accept for binary values too.
                case TType.String: prot.ReadString(); break;
                case TType.Struct:
                    prot.ReadStructBegin();
                    while (true)
                    {
                        TField field = prot.ReadFieldBegin();
                        if (field.Type == TType.Stop) { break; }
                        Skip(prot, field.Type);
                        prot.ReadFieldEnd();
                    }
                    prot.ReadStructEnd();
                    break;
                case TType.Map:
                    TMap map = prot.ReadMapBegin();
                    for (int i = 0; i < map.Count; i++)
                    {
                        Skip(prot, map.KeyType);
                        Skip(prot, map.ValueType);
                    }
                    prot.ReadMapEnd();
                    break;
                case TType.Set:
                    TSet set = prot.ReadSetBegin();
                    for (int i = 0; i < set.Count; i++) { Skip(prot, set.ElementType); }
                    prot.ReadSetEnd();
                    break;
                case TType.List:
                    TList list = prot.ReadListBegin();
                    for (int i = 0; i < list.Count; i++) { Skip(prot, list.ElementType); }
                    prot.ReadListEnd();
                    break;
                default:
                    throw new TProtocolException(TProtocolException.INVALID_DATA, "cannot skip type " + type);
            }
        }
    }
}

namespace Thrift.Transport
{
    public abstract class TTransport : IDisposable
    {
        public abstract bool IsOpen { get; }
        public abstract void Open();
        public abstract void Close();
        public abstract int Read(byte[] buf, int off, int len);
        public abstract void Write(byte[] buf, int off, int len);

        public virtual void Flush() { }

        /// <summary>
        /// Flushes at once and returns an already completed result (its AsyncState is state),
        /// after calling callback with it.
        /// </summary>
        public virtual IAsyncResult BeginFlush(AsyncCallback callback, object state)
        {
            // The library's TTransport throws a TTransportException from BeginFlush and EndFlush,
            // saying asynchronous operations are not supported. This stub instead flushes
            // synchronously, hands back an already finished task, and its EndFlush does nothing.
            Flush();
            TaskCompletionSource<bool> done = new TaskCompletionSource<bool>(state);
            done.SetResult(true);
            if (callback != null) { callback(done.Task); }
            return done.Task;
        }

        public virtual void EndFlush(IAsyncResult asyncResult) { }

        /// <summary>
        /// Reads exactly len bytes, or throws EndOfStreamException.
        /// </summary>
        public int ReadAll(byte[] buf, int off, int len)
        {
            int got = 0;
            while (got < len)
            {
                int n = Read(buf, off + got, len - got);
                // The library reports a closed remote side here with a TTransportException of type
                // EndOfFile. This stub throws System.IO.EndOfStreamException instead, so a catch
                // for TTransportException alone would not see it.
                if (n <= 0) { throw new EndOfStreamException("transport ended after " + got + " of " + len + " bytes"); }
                got += n;
            }
            return got;
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected abstract void Dispose(bool disposing);
    }

    /// <summary>
    /// In-memory transport: reads and writes share one position over a growing buffer.
    /// </summary>
    public class TMemoryBuffer : TTransport
    {
        private readonly MemoryStream stream = new MemoryStream();

        public TMemoryBuffer() { }

        public TMemoryBuffer(byte[] buf)
        {
            // This stub copies the bytes into an expandable stream, so later writes grow the
            // buffer. The library wraps the given array in a fixed-size MemoryStream instead.
            stream.Write(buf, 0, buf.Length);
            stream.Position = 0;
        }

        public override bool IsOpen
        {
            get { return true; }
        }

        public override void Open() { }
        public override void Close() { }

        public override int Read(byte[] buf, int off, int len)
        {
            return stream.Read(buf, off, len);
        }

        public override void Write(byte[] buf, int off, int len)
        {
            stream.Write(buf, off, len);
        }

        /// <summary>
        /// A copy of exactly the bytes the buffer holds.
        /// </summary>
        public byte[] GetBuffer()
        {
            return stream.ToArray();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) { stream.Dispose(); }
        }
    }

    /// <summary>
    /// Transport over an input and an output stream; either may be null.
    /// </summary>
    public class TStreamTransport : TTransport
    {
        protected Stream inputStream;
        protected Stream outputStream;

        public TStreamTransport(Stream input, Stream output)
        {
            inputStream = input;
            outputStream = output;
        }

        public override bool IsOpen
        {
            get { return inputStream != null || outputStream != null; }
        }

        public override void Open() { }

        public override void Close()
        {
            if (inputStream != null) { inputStream.Close(); inputStream = null; }
            if (outputStream != null) { outputStream.Close(); outputStream = null; }
        }

        public override int Read(byte[] buf, int off, int len)
        {
            // A missing stream gives InvalidOperationException in this stub, for reads here and
            // for writes below. The library throws a TTransportException of type NotOpen in both
            // cases.
            if (inputStream == null) { throw new InvalidOperationException("no input stream"); }
            return inputStream.Read(buf, off, len);
        }

        public override void Write(byte[] buf, int off, int len)
        {
            if (outputStream == null) { throw new InvalidOperationException("no output stream"); }
            outputStream.Write(buf, off, len);
        }

        public override void Flush()
        {
            if (outputStream != null) { outputStream.Flush(); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) { Close(); }
        }
    }
}
