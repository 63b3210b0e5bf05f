/*
 * Holds the reply to a cancel-for-sale request as a Thrift struct with a required Item (field 1)
 * and an optional ActionFuture (field 2). Read fills both properties from a protocol stream and
 * rejects input that lacks field 1. Write emits the fields in ID order and leaves field 2 out when
 * it is null. Equals, GetHashCode and ToString compare, hash and print the same two properties.
 */
namespace Dalrovik.Beast.TradeMarket
{
    using System;
    using System.Text;
    using Thrift;
    using Thrift.Protocol;

    public class CancelForSaleItemResponse : TAbstractBase, TBase
    {
        public CancelForSaleItemResponse()
        {
        }

        public CancelForSaleItemResponse(Item item) : this()
        {
            this.Item = item;
        }

        public Item Item { get; set; }

        public Dalrovik.Beast.Future.Future ActionFuture { get; set; }

        public void Read(TProtocol iprot)
        {
            // Tracks whether field 1 arrived, since only that field is checked after the loop.
            bool isset_item = false;
            iprot.ReadStructBegin();
            while (true)
            {
                TField field = iprot.ReadFieldBegin();
                // A Stop field ends the struct, and it is the loop's only exit.
                if (field.Type == TType.Stop)
                {
                    break;
                }
                switch (field.ID)
                {
                    case 1:
                        // A field 1 with an unexpected wire type is skipped instead of read, so
                        // isset_item stays false and the check after the loop throws.
                        if (field.Type == TType.Struct)
                        {
                            this.Item = new Item();
                            this.Item.Read(iprot);
                            isset_item = true;
                        }
                        else
                        {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;

                    case 2:
                        if (field.Type == TType.Struct)
                        {
                            this.ActionFuture = new Dalrovik.Beast.Future.Future();
                            this.ActionFuture.Read(iprot);
                        }
                        else
                        {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;

                    // Unknown field IDs are skipped, so streams carrying extra fields still parse.
                    default:
                        TProtocolUtil.Skip(iprot, field.Type);
                        break;
                }
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
            // The check runs after ReadStructEnd, so the whole struct has been consumed, and
            // properties set during the loop stay on this instance.
            if (!isset_item)
            {
                throw new TProtocolException(TProtocolException.INVALID_DATA);
            }
        }

        public void Write(TProtocol oprot)
        {
            TStruct struc = new TStruct("CancelForSaleItemResponse");
            oprot.WriteStructBegin(struc);
            // The same TField instance is reused for both fields, and each field resets name, type
            // and ID before WriteFieldBegin.
            TField field = new TField();
            field.Name = "item";
            field.Type = TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            this.Item.Write(oprot);
            oprot.WriteFieldEnd();
            // When field 2 is absent from the stream, Read leaves ActionFuture null.
            if (this.ActionFuture != null)
            {
                field.Name = "actionFuture";
                field.Type = TType.Struct;
                field.ID = 2;
                oprot.WriteFieldBegin(field);
                this.ActionFuture.Write(oprot);
                oprot.WriteFieldEnd();
            }
            // The Stop marker is what ends the reading loop in Read.
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }

        public override bool Equals(object that)
        {
            // A null argument and an argument of another type both fail the cast and give false.
            CancelForSaleItemResponse response = that as CancelForSaleItemResponse;
            if (response == null)
            {
                return false;
            }
            if (ReferenceEquals(this, response))
            {
                return true;
            }
            // object.Equals counts two nulls as equal and calls the instance Equals otherwise.
            return (object.Equals(this.Item, response.Item) && object.Equals(this.ActionFuture, response.ActionFuture));
        }

        public override int GetHashCode()
        {
            int num = 0;
            // Starting from 0, num becomes the Item hash. The result is that value times 0x18d,
            // XORed with the ActionFuture hash, or with 0 when ActionFuture is null; for example,
            // an Item hash of 2 and no future gives 2*0x18d.
            num = (num * 0x18d) ^ this.Item.GetHashCode();
            return ((num * 0x18d) ^ ((this.ActionFuture != null) ? this.ActionFuture.GetHashCode() : 0));
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder("CancelForSaleItemResponse(");
            builder.Append(", Item: ");
            builder.Append((this.Item != null) ? this.Item.ToString() : "<null>");
            // ActionFuture is printed only when it is set, while Item is always printed, as
            // "<null>" if it is missing.
            if (this.ActionFuture != null)
            {
                builder.Append(", ActionFuture: ");
                builder.Append((this.ActionFuture != null) ? this.ActionFuture.ToString() : "<null>");
            }
            builder.Append(")");
            return builder.ToString();
        }
    }
}
