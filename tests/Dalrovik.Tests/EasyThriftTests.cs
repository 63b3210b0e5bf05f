/*
 * Checks EasyThrift's byte-array helpers on an AccountRef: a value written and read back through
 * the binary and the JSON Thrift protocols equals the original, and reading a struct that lacks a
 * required field throws TProtocolException.
 */
using Dalrovik.Beast.Accounts;
using Dalrovik.Guts.Utilities;
using Thrift.Protocol;
using Thrift.Transport;
using Xunit;

namespace Dalrovik.Tests
{
    public class EasyThriftTests
    {
        [Fact]
        public void AStructRoundTripsThroughBinaryAndJson()
        {
            var original = new AccountRef("d", "install-1");
            var binary = EasyThrift.FromArray<AccountRef, TBinaryProtocol>(EasyThrift.ToArray<TBinaryProtocol>(original));
            var json = EasyThrift.FromArray<AccountRef, TJSONProtocol>(EasyThrift.ToArray<TJSONProtocol>(original));
            Assert.Equal(original, binary);
            Assert.Equal(original, json);
        }

        [Fact]
        public void AStructMissingARequiredFieldIsRefused()
        {
            // The bytes are written by hand so that the struct ends after field 1 and its other
            // constructor field is never present.
            var buffer = new TMemoryBuffer();
            var prot = new TBinaryProtocol(buffer);
            prot.WriteStructBegin(new TStruct("AccountRef"));
            prot.WriteFieldBegin(new TField { Name = "serviceName", Type = TType.String, ID = 1 });
            prot.WriteString("d");
            prot.WriteFieldEnd();
            prot.WriteFieldStop();
            prot.WriteStructEnd();
            Assert.Throws<TProtocolException>(() => EasyThrift.FromArray<AccountRef, TBinaryProtocol>(buffer.GetBuffer()));
        }
    }
}
