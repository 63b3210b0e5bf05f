/*
 * Carries a list of rule layers and an export timestamp, and moves them to and from a Thrift
 * protocol stream. Read rebuilds both members field by field and rejects input that lacks either
 * one. Write emits field 1 as a list of structs, then field 2, then a stop marker. Equals and
 * GetHashCode look at the same two members, so two instances with equal contents compare and hash
 * alike.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace Dalrovik.Beast.GameRules
{
    public class GameDeepCopyPayload : TAbstractBase, TBase
    {
        public GameDeepCopyPayload()
        {
        }

        public GameDeepCopyPayload(List<RuleLayer> ruleLayers, Dalrovik.Beast.Core.Timestamp exportTime) : this()
        {
            this.RuleLayers = ruleLayers;
            this.ExportTime = exportTime;
        }

        public List<RuleLayer> RuleLayers { get; set; }

        public Dalrovik.Beast.Core.Timestamp ExportTime { get; set; }

        /// <summary>
        /// Loops until a Stop field and dispatches on the field ID. A field whose ID is unknown, or
        /// whose wire type doesn't match the expected one, is skipped rather than causing a
        /// failure, so streams with extra fields still parse.
        /// </summary>
        public void Read (TProtocol iprot)
        {
            // These flags record which required fields appeared and are checked only after the
            // struct ends.
            bool isset_ruleLayers = false;
            bool isset_exportTime = false;

            TField field;
            iprot.ReadStructBegin();
            while (true)
            {
                field = iprot.ReadFieldBegin();
                if (field.Type == TType.Stop) { 
                    break;
                }
                switch (field.ID)
                {
                    case 1:
                        if (field.Type == TType.List) {
                            {
                                // A fresh list replaces any existing one, so if field 1 appears
                                // twice, only the elements of the last occurrence are kept.
                                RuleLayers = new List<RuleLayer>();
                                TList _list114 = iprot.ReadListBegin();
                                // The count comes from the list header, and each element is read
                                // as a full RuleLayer struct in stream order.
                                for( int _i115 = 0; _i115 < _list114.Count; ++_i115)
                                {
                                    RuleLayer _elem116 = new RuleLayer();
                                    _elem116.Read(iprot);
                                    RuleLayers.Add(_elem116);
                                }
                                iprot.ReadListEnd();
                            }
                            isset_ruleLayers = true;
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 2:
                        if (field.Type == TType.Struct) {
                            ExportTime = new Dalrovik.Beast.Core.Timestamp();
                            ExportTime.Read(iprot);
                            isset_exportTime = true;
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    default: 
                        TProtocolUtil.Skip(iprot, field.Type);
                        break;
                }
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
            // Both fields are required. For example, a stream holding only field 2 throws
            // INVALID_DATA here even though ExportTime was already assigned.
            if (!isset_ruleLayers)
                throw new TProtocolException(TProtocolException.INVALID_DATA);
            if (!isset_exportTime)
                throw new TProtocolException(TProtocolException.INVALID_DATA);
        }

        /// <summary>
        /// Writes both fields unconditionally, field 1 then field 2, so RuleLayers and ExportTime
        /// must both be set before this is called.
        /// </summary>
        public void Write(TProtocol oprot) {
            TStruct struc = new TStruct("GameDeepCopyPayload");
            oprot.WriteStructBegin(struc);
            TField field = new TField();
            field.Name = "ruleLayers";
            field.Type = TType.List;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            {
                // The header declares struct elements and the element count, which Read uses to
                // know how many RuleLayer structs follow.
                oprot.WriteListBegin(new TList(TType.Struct, RuleLayers.Count));
                foreach (RuleLayer _iter117 in RuleLayers)
                {
                    _iter117.Write(oprot);
                }
                oprot.WriteListEnd();
            }
            oprot.WriteFieldEnd();
            field.Name = "exportTime";
            field.Type = TType.Struct;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            ExportTime.Write(oprot);
            oprot.WriteFieldEnd();
            // The stop marker ends the field sequence, and Read's loop breaks on it.
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }

        public override bool Equals(object that) {
            GameDeepCopyPayload other = that as GameDeepCopyPayload;
            if (other == null)
              return false;
            if (ReferenceEquals(this, other))
              return true;
            return TCollections.Equals(RuleLayers, other.RuleLayers)
              && ((ExportTime == null && other.ExportTime == null) || (ExportTime != null && ExportTime.Equals(other.ExportTime)));
        }

        public override int GetHashCode() {
            int hashcode = 0;
            unchecked {
                // Each member is mixed in with the multiplier 397 under unchecked arithmetic, so
                // overflow wraps instead of throwing. A null ExportTime contributes 0, which
                // matches Equals treating two null timestamps as equal.
                hashcode = (hashcode * 397) ^ TCollections.GetHashCode(RuleLayers);
                hashcode = (hashcode * 397) ^ (ExportTime == null ? 0 : ExportTime.GetHashCode());
            }
            return hashcode;
        }

        public override string ToString() {
            StringBuilder __sb = new StringBuilder("GameDeepCopyPayload(");
            __sb.Append(", RuleLayers: ");
            __sb.Append(RuleLayers);
            __sb.Append(", ExportTime: ");
            // A missing timestamp is printed as <null> instead of causing a call on a null
            // reference.
            __sb.Append(ExportTime== null ? "<null>" : ExportTime.ToString());
            __sb.Append(")");
            return __sb.ToString();
        }

    }

}
