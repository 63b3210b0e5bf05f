/*
 * Defines three Thrift request and response structs for a group's event stream. One request and
 * its response exchange only the stream's latest sequence number; the other request asks for
 * events over an optional sequence range, capped by an optional result count. Each type follows
 * the same cycle: Read consumes tagged fields until Stop and then checks that its required fields
 * arrived; Write emits the required fields and then any optional ones that are set. Equals,
 * GetHashCode and ToString cover exactly the fields that Write can emit.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;

using Thrift.Protocol;
using Thrift.Transport;


namespace Dalrovik.Beast.SocialGroups {
    /// <summary>
    /// Request the current state of an event stream.
    /// </summary>
    public class EventStreamDetailsRequest : TAbstractBase, TBase
    {

        /// <summary>
        /// Leaves Version at 0 and GroupRef null; GroupRef must be set before Write or GetHashCode,
        /// both of which call it without a null check.
        /// </summary>
        public EventStreamDetailsRequest() {}
        /// <summary>
        /// Sets both fields that Read requires, so an instance built this way is ready to write.
        /// </summary>
        public EventStreamDetailsRequest(int version, SocialGroupRef groupRef) : this()
        {
            this.Version = version;
            this.GroupRef = groupRef;
        }

        /// <summary>
        ///The protocol version of the request.
        /// </summary>
        public int Version { get; set; }

        /// <summary>
        ///The group where the request is made.
        /// </summary>
        public SocialGroupRef GroupRef { get; set; }

        /// <summary>
        /// Fills Version and GroupRef from the protocol; unknown ids and wrongly typed fields are
        /// skipped, and properties the stream omits keep whatever values they had before.
        /// </summary>
        public void Read (TProtocol iprot)
        {
            // Both fields are required; these flags are the only record of whether each one
            // appeared.
            bool isset_version = false;
            bool isset_groupRef = false;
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
                        // Version sent with any wire type other than I32 is skipped, which leaves
                        // the flag false and makes Read throw after the loop.
                        if (field.Type == TType.I32) {
                            Version = iprot.ReadI32();
                            isset_version = true;
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 2:
                        if (field.Type == TType.Struct) {
                            GroupRef = new SocialGroupRef();
                            GroupRef.Read(iprot);
                            isset_groupRef = true;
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
            // A missing or wrongly typed required field is reported only after the whole struct
            // has been read, as TProtocolException with INVALID_DATA.
            if (!isset_version)
                throw new TProtocolException(TProtocolException.INVALID_DATA);
            if (!isset_groupRef)
                throw new TProtocolException(TProtocolException.INVALID_DATA);
        }

        /// <summary>
        /// Always writes both fields followed by Stop; there are no optional fields to omit.
        /// </summary>
        public void Write(TProtocol oprot) {
            TStruct struc = new TStruct("EventStreamDetailsRequest");
            oprot.WriteStructBegin(struc);
            TField field = new TField();
            field.Name = "version";
            field.Type = TType.I32;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(Version);
            oprot.WriteFieldEnd();
            field.Name = "groupRef";
            field.Type = TType.Struct;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            // A null GroupRef throws here, after the version field has already been written.
            GroupRef.Write(oprot);
            oprot.WriteFieldEnd();
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }

        /// <summary>
        /// Equal when Version matches and the two GroupRef values are equal under object.Equals,
        /// which also counts two nulls as equal.
        /// </summary>
        public override bool Equals(object that) {
            var other = that as EventStreamDetailsRequest;
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            return Version.Equals((other.Version))
                && object.Equals(GroupRef, other.GroupRef);
        }

        /// <summary>
        /// Unlike Equals, this calls GroupRef directly, so it throws when GroupRef is null.
        /// </summary>
        public override int GetHashCode() {
            int hashcode = 0;
            unchecked {
                hashcode = (hashcode * 397) ^ (Version.GetHashCode());
                hashcode = (hashcode * 397) ^ (GroupRef.GetHashCode());
            }
            return hashcode;
        }
        public override string ToString() {
            StringBuilder __sb = new StringBuilder("EventStreamDetailsRequest(");
            __sb.Append(", Version: ");
            __sb.Append(Version);
            __sb.Append(", GroupRef: ");
            __sb.Append(GroupRef == null ? "<null>" : GroupRef.ToString());
            __sb.Append(")");
            return __sb.ToString();
        }
    }
    /// <summary>
    /// Reply holding only the stream's latest sequence number, which Read requires to be present.
    /// </summary>
    public class EventStreamDetailsResponse : TAbstractBase, TBase
    {

        /// <summary>
        /// Leaves LatestSequence at 0, which is a valid value to write, since Write has no presence
        /// check.
        /// </summary>
        public EventStreamDetailsResponse() {}
        public EventStreamDetailsResponse(long latestSequence) : this()
        {
            this.LatestSequence = latestSequence;
        }

        /// <summary>
        ///The latest sequence number of the event stream
        /// </summary>
        public long LatestSequence { get; set; }

        /// <summary>
        /// Throws INVALID_DATA unless field 1 arrives as an I64; a field 1 of any other type is
        /// skipped and does not count.
        /// </summary>
        public void Read (TProtocol iprot)
        {
            bool isset_latestSequence = false;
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
                        if (field.Type == TType.I64) {
                            LatestSequence = iprot.ReadI64();
                            isset_latestSequence = true;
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
            if (!isset_latestSequence)
                throw new TProtocolException(TProtocolException.INVALID_DATA);
        }

        /// <summary>
        /// Writes field 1 unconditionally, so the value 0 from a default-constructed instance is
        /// sent as a real sequence number.
        /// </summary>
        public void Write(TProtocol oprot) {
            TStruct struc = new TStruct("EventStreamDetailsResponse");
            oprot.WriteStructBegin(struc);
            TField field = new TField();
            field.Name = "latestSequence";
            field.Type = TType.I64;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteI64(LatestSequence);
            oprot.WriteFieldEnd();
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }

        /// <summary>
        /// Compares only LatestSequence, the single field this struct carries.
        /// </summary>
        public override bool Equals(object that) {
            var other = that as EventStreamDetailsResponse;
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            return LatestSequence.Equals((other.LatestSequence));
        }

        /// <summary>
        /// With one field, the result is just LatestSequence's hash, because 0 times 397 xor h
        /// equals h.
        /// </summary>
        public override int GetHashCode() {
            int hashcode = 0;
            unchecked {
                hashcode = (hashcode * 397) ^ (LatestSequence.GetHashCode());
            }
            return hashcode;
        }

        /// <summary>
        /// Prints the same label-and-value layout that the other structs in this file use.
        /// </summary>
        public override string ToString() {
            StringBuilder __sb = new StringBuilder("EventStreamDetailsResponse(");
            __sb.Append(", LatestSequence: ");
            __sb.Append(LatestSequence);
            __sb.Append(")");
            return __sb.ToString();
        }

    }

    /// <summary>
    /// Asks for a group's events. Version and GroupRef are required; the three long? fields are
    /// optional and sent only when they have a value.
    /// </summary>
    public class EventStreamRequest : TAbstractBase, TBase
    {
        /// <summary>
        /// Leaves every optional field null, so a default instance writes only version and
        /// groupRef.
        /// </summary>
        public EventStreamRequest() {}
        public EventStreamRequest(int version, SocialGroupRef groupRef) : this()
        {
            this.Version = version;
            this.GroupRef = groupRef;
        }

        /// <summary>
        ///The protocol version of the request.
        /// </summary>
        public int Version { get; set; }

        /// <summary>
        ///The group to fetch the events for
        /// </summary>
        public SocialGroupRef GroupRef { get; set; }

        /// <summary>
        ///The sequence number to fetch events from. Optional.
        /// </summary>
        public long? FromSequence { get; set; }

        /// <summary>
        ///The maximum number of results to return. Optional.
        /// </summary>
        public long? MaxNumberOfResults { get; set; }

        /// <summary>
        ///The sequence number to fetch events up to. Optional.
        /// </summary>
        public long? ToSequence { get; set; }

        /// <summary>
        /// Only Version and GroupRef are tracked with flags; an absent optional field simply leaves
        /// its property as it was, normally null on a fresh instance.
        /// </summary>
        public void Read (TProtocol iprot)
        {
            bool isset_version = false;
            bool isset_groupRef = false;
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
                        if (field.Type == TType.I32) {
                            Version = iprot.ReadI32();
                            isset_version = true;
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 2:
                        if (field.Type == TType.Struct) {
                            GroupRef = new SocialGroupRef();
                            GroupRef.Read(iprot);
                            isset_groupRef = true;
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 3:
                        if (field.Type == TType.I64) {
                            // Assigning a long to the long? property gives it a value, so Write
                            // will emit this field again if the object is re-sent.
                            FromSequence = iprot.ReadI64();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 4:
                        if (field.Type == TType.I64) {
                            MaxNumberOfResults = iprot.ReadI64();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 5:
                        if (field.Type == TType.I64) {
                            ToSequence = iprot.ReadI64();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    // Skipping unknown ids lets this reader accept input that carries more fields
                    // than it knows.
                    default: 
                        TProtocolUtil.Skip(iprot, field.Type);
                        break;
                }
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
            // Only the two required fields can cause a failure; the optional ones never make Read
            // throw.
            if (!isset_version)
                throw new TProtocolException(TProtocolException.INVALID_DATA);
            if (!isset_groupRef)
                throw new TProtocolException(TProtocolException.INVALID_DATA);
        }

        /// <summary>
        /// Emits fields 1 and 2 always, then fields 3 to 5 only when their nullable properties have
        /// values, then Stop.
        /// </summary>
        public void Write(TProtocol oprot) {
            TStruct struc = new TStruct("EventStreamRequest");
            oprot.WriteStructBegin(struc);
            TField field = new TField();
            field.Name = "version";
            field.Type = TType.I32;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(Version);
            oprot.WriteFieldEnd();
            field.Name = "groupRef";
            field.Type = TType.Struct;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            GroupRef.Write(oprot);
            oprot.WriteFieldEnd();
            // A null FromSequence writes nothing, so a reader cannot tell an unset value from one
            // that was never sent.
            if (FromSequence != null) {
                field.Name = "fromSequence";
                field.Type = TType.I64;
                field.ID = 3;
                oprot.WriteFieldBegin(field);
                // .Value is safe to read here because the surrounding null check has already
                // passed.
                oprot.WriteI64(FromSequence.Value);
                oprot.WriteFieldEnd();
            }
            if (MaxNumberOfResults != null) {
                field.Name = "maxNumberOfResults";
                field.Type = TType.I64;
                field.ID = 4;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(MaxNumberOfResults.Value);
                oprot.WriteFieldEnd();
            }
            if (ToSequence != null) {
                field.Name = "toSequence";
                field.Type = TType.I64;
                field.ID = 5;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(ToSequence.Value);
                oprot.WriteFieldEnd();
            }
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }

        /// <summary>
        /// Compares all five properties; for each optional one, two nulls count as equal and a null
        /// never equals a set value.
        /// </summary>
        public override bool Equals(object that) {
            var other = that as EventStreamRequest;
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            return Version.Equals((other.Version))
                && object.Equals(GroupRef, other.GroupRef)
                && ((FromSequence == null && other.FromSequence == null) || (FromSequence != null && FromSequence.Equals(other.FromSequence)))
                && ((MaxNumberOfResults == null && other.MaxNumberOfResults == null) || (MaxNumberOfResults != null && MaxNumberOfResults.Equals(other.MaxNumberOfResults)))
                && ((ToSequence == null && other.ToSequence == null) || (ToSequence != null && ToSequence.Equals(other.ToSequence)));
        }

        /// <summary>
        /// Hashes the same five fields that Equals compares; GroupRef is called without a null
        /// check, so a null GroupRef throws here.
        /// </summary>
        public override int GetHashCode() {
            int hashcode = 0;
            unchecked {
                hashcode = (hashcode * 397) ^ (Version.GetHashCode());
                hashcode = (hashcode * 397) ^ (GroupRef.GetHashCode());
                // A null optional adds 0, and so does the value 0, since a long of 0 hashes to 0;
                // for example, FromSequence null and FromSequence 0 give the same hash while still
                // comparing unequal in Equals.
                hashcode = (hashcode * 397) ^ (FromSequence == null ? 0 : FromSequence.GetHashCode());
                hashcode = (hashcode * 397) ^ (MaxNumberOfResults == null ? 0 : MaxNumberOfResults.GetHashCode());
                hashcode = (hashcode * 397) ^ (ToSequence == null ? 0 : ToSequence.GetHashCode());
            }
            return hashcode;
        }

        /// <summary>
        /// Prints Version and GroupRef always, and each optional sequence value only when it has
        /// one.
        /// </summary>
        public override string ToString() {
            StringBuilder __sb = new StringBuilder("EventStreamRequest(");
            __sb.Append(", Version: ");
            __sb.Append(Version);
            __sb.Append(", GroupRef: ");
            __sb.Append(GroupRef == null ? "<null>" : GroupRef.ToString());
            // Appending the long? directly prints its numeric value, because this branch runs only
            // when a value is present.
            if (FromSequence != null) {
                __sb.Append(", FromSequence: ");
                __sb.Append(FromSequence);
            }
            if (MaxNumberOfResults != null) {
                __sb.Append(", MaxNumberOfResults: ");
                __sb.Append(MaxNumberOfResults);
            }
            if (ToSequence != null) {
                __sb.Append(", ToSequence: ");
                __sb.Append(ToSequence);
            }
            __sb.Append(")");
            return __sb.ToString();
        }
    }
}
