/*
 * Moves Thrift objects to and from byte arrays and files through an in-memory transport, with the
 * protocol type chosen by the caller as P.
 */
using System;
using System.IO;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Guts.Utilities
{
    public static class EasyThrift
    {
        public static byte[] ToArray<P> (TBase thriftObject) where P : TProtocol
        {
            TMemoryBuffer ms = new TMemoryBuffer();
            // P is built by reflection with the buffer as its only argument, so it needs a public
            // constructor that takes a transport.
            P tcp = (P) Activator.CreateInstance(typeof(P), ms);

            thriftObject.Write(tcp);

            return ms.GetBuffer();
        }

        public static T FromArray<T,P> (byte[] byteArray) where T : TBase, new () where P : TProtocol
        {
            TMemoryBuffer ms = new TMemoryBuffer(byteArray);
            P tcp = (P) Activator.CreateInstance(typeof(P), ms);

            // A fresh T is filled by Read, so the bytes must have been written with the same
            // protocol type to decode.
            T tBase = new T();
            tBase.Read(tcp);

            return tBase;
        }

        public static void ToFile<P> (String path, TBase thriftObject) where P : TProtocol
        {
            byte[] buffer = ToArray<P>(thriftObject);
            File.WriteAllBytes(path, buffer);
        }

        public static T FromFile<T,P> (String path) where T : TBase, new () where P : TProtocol
        {
            byte[] buffer = File.ReadAllBytes(path);
            return FromArray<T,P>(buffer);
        }
    }
}
