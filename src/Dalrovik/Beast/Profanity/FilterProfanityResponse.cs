/*
 * Holds one required string, the cleaned text, as a Thrift struct at field 1. Equality, hash and
 * text form follow that string alone. Read fails if the field is absent, and Write omits it when
 * it is null. So a response built with a null CleanedText serializes to a struct that Read
 * rejects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Profanity
{
  public class FilterProfanityResponse : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public FilterProfanityResponse() {
    }

    public FilterProfanityResponse(string cleanedText) : this() {
      this.CleanedText = cleanedText;
    }

    public string CleanedText { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Set only when field 1 arrives with string type; a field 1 of another type is skipped and
      // leaves this false.
      bool isset_cleanedText = false;
      Thrift.Protocol.TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.String) {
              CleanedText = iprot.ReadString();
              isset_cleanedText = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Ids other than 1 are skipped, so unknown fields do not break parsing.
          default:
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // Tested after the whole struct is read, so the field may come anywhere in the stream; its
      // absence throws TProtocolException INVALID_DATA.
      if (!isset_cleanedText)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("FilterProfanityResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A null CleanedText is left out entirely, so only the stop marker is written.
      if (CleanedText != null) {
        field.Name = "cleanedText";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CleanedText);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Equal when both CleanedText values are equal strings or both are null.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as FilterProfanityResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(CleanedText, other.CleanedText);
    }

    /// <summary>
    /// With seed 0 the result is CleanedText.GetHashCode() itself, or 0 for null.
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        hash = (hash * 397) ^ (CleanedText != null ? CleanedText.GetHashCode() : 0);
      }
      return hash;
    }

    /// <summary>
    /// For CleanedText "ok" this prints FilterProfanityResponse(CleanedText: ok); with null it
    /// prints FilterProfanityResponse().
    /// </summary>
    public override string ToString() {
      var __sb = new System.Text.StringBuilder("FilterProfanityResponse(");
      bool __first = true;
      if (CleanedText != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CleanedText: ");
        __sb.Append(CleanedText);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
