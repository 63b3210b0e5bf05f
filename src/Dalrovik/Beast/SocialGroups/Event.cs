/*
 * Defines a Thrift-serialised event record with three required fields (kind, sequence number,
 * timestamp) and up to fourteen optional payload structs, each under its own field id. Read pulls
 * fields from a TProtocol until the Stop marker, then rejects the input if a required field was
 * never seen. Write emits the required fields in id order, then only the payloads that are
 * non-null, and ends with the Stop marker that Read depends on. Equals and GetHashCode cover the
 * same set of fields, so instances can serve as dictionary keys or set members. ToString prints
 * the required fields and only the payloads that are set.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;

using Thrift.Protocol;
using Thrift.Transport;


namespace Dalrovik.Beast.SocialGroups {
    /// <summary>
    /// Serialisable event whose Read and Write must keep the same field ids; a payload read under
    /// one id is written back under that same id.
    /// </summary>
    public class Event : TAbstractBase, TBase
    {

        /// <summary>
        /// Leaves SequenceId at 0, Type at its default value and Timestamp null; Timestamp must be
        /// assigned before Write or GetHashCode, because both call it without a null check.
        /// </summary>
        public Event() {}
        /// <summary>
        /// Sets only the three fields that Read requires; every payload property stays null until
        /// the caller assigns one.
        /// </summary>
        public Event(EventStreamType type, long sequenceId, Dalrovik.Beast.Core.Timestamp timestamp) : this()
        {
            this.Type = type;
            this.SequenceId = sequenceId;
            this.Timestamp = timestamp;
        }

        /// <summary>
        /// Required field 1, carried on the wire as a 32-bit integer and cast back to
        /// EventStreamType when read.
        /// </summary>
        public EventStreamType Type { get; set; }

        /// <summary>
        /// Required field 2, carried as a 64-bit integer.
        /// </summary>
        public long SequenceId { get; set; }

        /// <summary>
        /// Required field 3, written as a nested struct through its own Write method.
        /// </summary>
        public Dalrovik.Beast.Core.Timestamp Timestamp { get; set; }

        /// <summary>
        /// This and the payload properties below are optional: Write emits each one only when it is
        /// non-null, and Read leaves it null when its id is absent from the stream.
        /// </summary>
        public GroupDataChangedEvent GroupDataChanged { get; set; }

        public MemberStatusChangedEvent MemberStatusChanged { get; set; }

        public MemberRoleChangedEvent MemberRoleChanged { get; set; }

        public ChatMessageEvent ChatMessage { get; set; }

        public BroadcastMessageEvent BroadcastMessage { get; set; }

        public ModerateEventEvent ModerateEvent { get; set; }

        public AcknowledgeEventEvent AcknowledgeEvent { get; set; }

        public HelpRequestEvent HelpRequest { get; set; }

        public EndHelpRequestEvent EndHelpRequest { get; set; }

        public MembershipRequestEvent MembershipRequest { get; set; }

        public MembershipInviteEvent MembershipInvite { get; set; }

        public MembershipRejectionEvent MembershipRejection { get; set; }

        /// <summary>
        /// Uses field id 17, not 16; an incoming field 16 has no case in Read, so it is skipped
        /// like any other unknown id.
        /// </summary>
        public GenericHelpRequestEvent GenericHelpRequest { get; set; }

        /// <summary>
        /// Fills this instance from the protocol by reading tagged fields until Stop. Properties
        /// that the stream does not mention keep their earlier values, so reusing an instance can
        /// leave stale payloads from an earlier read.
        /// </summary>
        public void Read (TProtocol iprot)
        {
            // Track only the three required fields; the payload fields need no flag because a null
            // property already means absent.
            bool isset_type = false;
            bool isset_sequenceId = false;
            bool isset_timestamp = false;
            TField field;
            iprot.ReadStructBegin();
            // Fields can arrive in any order, so the loop keys on field.ID rather than on
            // position.
            while (true)
            {
                field = iprot.ReadFieldBegin();
                // The Stop marker written by Write ends the struct; without it the loop would read
                // past the struct's end.
                if (field.Type == TType.Stop) { 
                    break;
                }
                // When an id repeats, each occurrence overwrites the property, so the last value
                // in the stream is the one kept.
                switch (field.ID)
                {
                    case 1:
                        // A wrong wire type is skipped, not rejected; the flag then stays false.
                        // For example, field 1 sent as an I64 is skipped, and the check after the
                        // loop throws INVALID_DATA.
                        if (field.Type == TType.I32) {
                            Type = (EventStreamType)iprot.ReadI32();
                            isset_type = true;
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 2:
                        if (field.Type == TType.I64) {
                            SequenceId = iprot.ReadI64();
                            isset_sequenceId = true;
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 3:
                        if (field.Type == TType.Struct) {
                            // A fresh Timestamp is built for each occurrence, so an object read
                            // earlier is never changed in place.
                            Timestamp = new Dalrovik.Beast.Core.Timestamp();
                            Timestamp.Read(iprot);
                            isset_timestamp = true;
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 4:
                        if (field.Type == TType.Struct) {
                            // Each payload case follows the same pattern: create a new instance,
                            // let it read its own nested struct, and skip the field if its wire
                            // type is not Struct.
                            GroupDataChanged = new GroupDataChangedEvent();
                            GroupDataChanged.Read(iprot);
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 5:
                        if (field.Type == TType.Struct) {
                            MemberStatusChanged = new MemberStatusChangedEvent();
                            MemberStatusChanged.Read(iprot);
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 6:
                        if (field.Type == TType.Struct) {
                            MemberRoleChanged = new MemberRoleChangedEvent();
                            MemberRoleChanged.Read(iprot);
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 7:
                        if (field.Type == TType.Struct) {
                            ChatMessage = new ChatMessageEvent();
                            ChatMessage.Read(iprot);
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 8:
                        if (field.Type == TType.Struct) {
                            BroadcastMessage = new BroadcastMessageEvent();
                            BroadcastMessage.Read(iprot);
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 9:
                        if (field.Type == TType.Struct) {
                            ModerateEvent = new ModerateEventEvent();
                            ModerateEvent.Read(iprot);
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 10:
                        if (field.Type == TType.Struct) {
                            AcknowledgeEvent = new AcknowledgeEventEvent();
                            AcknowledgeEvent.Read(iprot);
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 11:
                        if (field.Type == TType.Struct) {
                            HelpRequest = new HelpRequestEvent();
                            HelpRequest.Read(iprot);
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 12:
                        if (field.Type == TType.Struct) {
                            EndHelpRequest = new EndHelpRequestEvent();
                            EndHelpRequest.Read(iprot);
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 13:
                        if (field.Type == TType.Struct) {
                            MembershipRequest = new MembershipRequestEvent();
                            MembershipRequest.Read(iprot);
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 14:
                        if (field.Type == TType.Struct) {
                            MembershipInvite = new MembershipInviteEvent();
                            MembershipInvite.Read(iprot);
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 15:
                        if (field.Type == TType.Struct) {
                            MembershipRejection = new MembershipRejectionEvent();
                            MembershipRejection.Read(iprot);
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    // Id 17 maps to GenericHelpRequest; id 16 falls through to default.
                    case 17:
                        if (field.Type == TType.Struct) {
                            GenericHelpRequest = new GenericHelpRequestEvent();
                            GenericHelpRequest.Read(iprot);
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    // Unknown ids are skipped, so input written with fields this reader does not
                    // know still parses.
                    default: 
                        TProtocolUtil.Skip(iprot, field.Type);
                        break;
                }
                // Every field, whether read or skipped, must be closed before the next
                // ReadFieldBegin.
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
            // Checked only after the whole struct has been consumed, so on success the protocol is
            // already positioned past this event; a missing field throws TProtocolException with
            // INVALID_DATA.
            if (!isset_type)
                throw new TProtocolException(TProtocolException.INVALID_DATA);
            if (!isset_sequenceId)
                throw new TProtocolException(TProtocolException.INVALID_DATA);
            if (!isset_timestamp)
                throw new TProtocolException(TProtocolException.INVALID_DATA);
        }

        /// <summary>
        /// Writes the required fields 1 to 3, then each non-null payload in ascending id order,
        /// then Stop.
        /// </summary>
        public void Write(TProtocol oprot) {
            TStruct struc = new TStruct("Event");
            oprot.WriteStructBegin(struc);
            // A single TField is reused; Name, Type and ID must all be reset before each
            // WriteFieldBegin, or the previous field's settings would carry over.
            TField field = new TField();
            field.Name = "type";
            field.Type = TType.I32;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32((int)Type);
            oprot.WriteFieldEnd();
            field.Name = "sequenceId";
            field.Type = TType.I64;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteI64(SequenceId);
            oprot.WriteFieldEnd();
            field.Name = "timestamp";
            field.Type = TType.Struct;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            // Written without a null check, so a null Timestamp throws here after the struct
            // header and the first two fields have already gone to the protocol.
            Timestamp.Write(oprot);
            oprot.WriteFieldEnd();
            // Null payloads produce no bytes at all, so a reader sees them as absent and leaves
            // its own property null.
            if (GroupDataChanged != null) {
                field.Name = "groupDataChanged";
                field.Type = TType.Struct;
                field.ID = 4;
                oprot.WriteFieldBegin(field);
                GroupDataChanged.Write(oprot);
                oprot.WriteFieldEnd();
            }
            if (MemberStatusChanged != null) {
                field.Name = "memberStatusChanged";
                field.Type = TType.Struct;
                field.ID = 5;
                oprot.WriteFieldBegin(field);
                MemberStatusChanged.Write(oprot);
                oprot.WriteFieldEnd();
            }
            if (MemberRoleChanged != null) {
                field.Name = "memberRoleChanged";
                field.Type = TType.Struct;
                field.ID = 6;
                oprot.WriteFieldBegin(field);
                MemberRoleChanged.Write(oprot);
                oprot.WriteFieldEnd();
            }
            if (ChatMessage != null) {
                field.Name = "chatMessage";
                field.Type = TType.Struct;
                field.ID = 7;
                oprot.WriteFieldBegin(field);
                ChatMessage.Write(oprot);
                oprot.WriteFieldEnd();
            }
            if (BroadcastMessage != null) {
                field.Name = "broadcastMessage";
                field.Type = TType.Struct;
                field.ID = 8;
                oprot.WriteFieldBegin(field);
                BroadcastMessage.Write(oprot);
                oprot.WriteFieldEnd();
            }
            if (ModerateEvent != null) {
                field.Name = "moderateEvent";
                field.Type = TType.Struct;
                field.ID = 9;
                oprot.WriteFieldBegin(field);
                ModerateEvent.Write(oprot);
                oprot.WriteFieldEnd();
            }
            if (AcknowledgeEvent != null) {
                field.Name = "acknowledgeEvent";
                field.Type = TType.Struct;
                field.ID = 10;
                oprot.WriteFieldBegin(field);
                AcknowledgeEvent.Write(oprot);
                oprot.WriteFieldEnd();
            }
            if (HelpRequest != null) {
                field.Name = "helpRequest";
                field.Type = TType.Struct;
                field.ID = 11;
                oprot.WriteFieldBegin(field);
                HelpRequest.Write(oprot);
                oprot.WriteFieldEnd();
            }
            if (EndHelpRequest != null) {
                field.Name = "endHelpRequest";
                field.Type = TType.Struct;
                field.ID = 12;
                oprot.WriteFieldBegin(field);
                EndHelpRequest.Write(oprot);
                oprot.WriteFieldEnd();
            }
            if (MembershipRequest != null) {
                field.Name = "membershipRequest";
                field.Type = TType.Struct;
                field.ID = 13;
                oprot.WriteFieldBegin(field);
                MembershipRequest.Write(oprot);
                oprot.WriteFieldEnd();
            }
            if (MembershipInvite != null) {
                field.Name = "membershipInvite";
                field.Type = TType.Struct;
                field.ID = 14;
                oprot.WriteFieldBegin(field);
                MembershipInvite.Write(oprot);
                oprot.WriteFieldEnd();
            }
            if (MembershipRejection != null) {
                field.Name = "membershipRejection";
                field.Type = TType.Struct;
                field.ID = 15;
                oprot.WriteFieldBegin(field);
                MembershipRejection.Write(oprot);
                oprot.WriteFieldEnd();
            }
            if (GenericHelpRequest != null) {
                field.Name = "genericHelpRequest";
                field.Type = TType.Struct;
                field.ID = 17;
                oprot.WriteFieldBegin(field);
                GenericHelpRequest.Write(oprot);
                oprot.WriteFieldEnd();
            }
            // Stop is required for Read's loop to terminate.
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }

        /// <summary>
        /// Value equality over all seventeen properties, after quick exits for a non-Event argument
        /// or the same reference.
        /// </summary>
        public override bool Equals(object that) {
            var other = that as Event;
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            // Timestamp goes through object.Equals, which treats two nulls as equal. Each payload
            // counts as equal when both sides are null, or when this side is non-null and its own
            // Equals accepts the other's value.
            return Type.Equals((other.Type))
                && SequenceId.Equals((other.SequenceId))
                && object.Equals(Timestamp, other.Timestamp)
                && ((GroupDataChanged == null && other.GroupDataChanged == null) || (GroupDataChanged != null && GroupDataChanged.Equals(other.GroupDataChanged)))
                && ((MemberStatusChanged == null && other.MemberStatusChanged == null) || (MemberStatusChanged != null && MemberStatusChanged.Equals(other.MemberStatusChanged)))
                && ((MemberRoleChanged == null && other.MemberRoleChanged == null) || (MemberRoleChanged != null && MemberRoleChanged.Equals(other.MemberRoleChanged)))
                && ((ChatMessage == null && other.ChatMessage == null) || (ChatMessage != null && ChatMessage.Equals(other.ChatMessage)))
                && ((BroadcastMessage == null && other.BroadcastMessage == null) || (BroadcastMessage != null && BroadcastMessage.Equals(other.BroadcastMessage)))
                && ((ModerateEvent == null && other.ModerateEvent == null) || (ModerateEvent != null && ModerateEvent.Equals(other.ModerateEvent)))
                && ((AcknowledgeEvent == null && other.AcknowledgeEvent == null) || (AcknowledgeEvent != null && AcknowledgeEvent.Equals(other.AcknowledgeEvent)))
                && ((HelpRequest == null && other.HelpRequest == null) || (HelpRequest != null && HelpRequest.Equals(other.HelpRequest)))
                && ((EndHelpRequest == null && other.EndHelpRequest == null) || (EndHelpRequest != null && EndHelpRequest.Equals(other.EndHelpRequest)))
                && ((MembershipRequest == null && other.MembershipRequest == null) || (MembershipRequest != null && MembershipRequest.Equals(other.MembershipRequest)))
                && ((MembershipInvite == null && other.MembershipInvite == null) || (MembershipInvite != null && MembershipInvite.Equals(other.MembershipInvite)))
                && ((MembershipRejection == null && other.MembershipRejection == null) || (MembershipRejection != null && MembershipRejection.Equals(other.MembershipRejection)))
                && ((GenericHelpRequest == null && other.GenericHelpRequest == null) || (GenericHelpRequest != null && GenericHelpRequest.Equals(other.GenericHelpRequest)));
        }

        /// <summary>
        /// Combines the same properties that Equals compares, so equal events produce equal hashes.
        /// </summary>
        public override int GetHashCode() {
            int hashcode = 0;
            unchecked {
                // The multiply-and-xor runs in unchecked context, so overflow wraps instead of
                // throwing. Starting from 0, the first step gives just Type's hash; if that is 2,
                // the next step computes 794 xor SequenceId's hash.
                hashcode = (hashcode * 397) ^ (Type.GetHashCode());
                hashcode = (hashcode * 397) ^ (SequenceId.GetHashCode());
                // Called directly, so a null Timestamp throws here, while Equals accepts a null
                // Timestamp.
                hashcode = (hashcode * 397) ^ (Timestamp.GetHashCode());
                // A null payload adds 0, which keeps the sequence of steps the same whichever
                // payloads are set.
                hashcode = (hashcode * 397) ^ (GroupDataChanged != null ? GroupDataChanged.GetHashCode() : 0);
                hashcode = (hashcode * 397) ^ (MemberStatusChanged != null ? MemberStatusChanged.GetHashCode() : 0);
                hashcode = (hashcode * 397) ^ (MemberRoleChanged != null ? MemberRoleChanged.GetHashCode() : 0);
                hashcode = (hashcode * 397) ^ (ChatMessage != null ? ChatMessage.GetHashCode() : 0);
                hashcode = (hashcode * 397) ^ (BroadcastMessage != null ? BroadcastMessage.GetHashCode() : 0);
                hashcode = (hashcode * 397) ^ (ModerateEvent != null ? ModerateEvent.GetHashCode() : 0);
                hashcode = (hashcode * 397) ^ (AcknowledgeEvent != null ? AcknowledgeEvent.GetHashCode() : 0);
                hashcode = (hashcode * 397) ^ (HelpRequest != null ? HelpRequest.GetHashCode() : 0);
                hashcode = (hashcode * 397) ^ (EndHelpRequest != null ? EndHelpRequest.GetHashCode() : 0);
                hashcode = (hashcode * 397) ^ (MembershipRequest != null ? MembershipRequest.GetHashCode() : 0);
                hashcode = (hashcode * 397) ^ (MembershipInvite != null ? MembershipInvite.GetHashCode() : 0);
                hashcode = (hashcode * 397) ^ (MembershipRejection != null ? MembershipRejection.GetHashCode() : 0);
                hashcode = (hashcode * 397) ^ (GenericHelpRequest != null ? GenericHelpRequest.GetHashCode() : 0);
            }
            return hashcode;
        }

        /// <summary>
        /// Builds a debugging string with the three required fields always present and each payload
        /// listed only when it is non-null.
        /// </summary>
        public override string ToString() {
            StringBuilder __sb = new StringBuilder("Event(");
            __sb.Append(", Type: ");
            __sb.Append(Type);
            __sb.Append(", SequenceId: ");
            __sb.Append(SequenceId);
            __sb.Append(", Timestamp: ");
            // The only field printed as <null> when it is unset, since the required fields are
            // always listed.
            __sb.Append(Timestamp == null ? "<null>" : Timestamp.ToString());
            // The outer check decides whether the label is printed at all, so an unset payload
            // leaves no trace in the output.
            if (GroupDataChanged != null) {
                __sb.Append(", GroupDataChanged: ");
                __sb.Append(GroupDataChanged== null ? "<null>" : GroupDataChanged.ToString());
            }
            if (MemberStatusChanged != null) {
                __sb.Append(", MemberStatusChanged: ");
                __sb.Append(MemberStatusChanged== null ? "<null>" : MemberStatusChanged.ToString());
            }
            if (MemberRoleChanged != null) {
                __sb.Append(", MemberRoleChanged: ");
                __sb.Append(MemberRoleChanged== null ? "<null>" : MemberRoleChanged.ToString());
            }
            if (ChatMessage != null) {
                __sb.Append(", ChatMessage: ");
                __sb.Append(ChatMessage== null ? "<null>" : ChatMessage.ToString());
            }
            if (BroadcastMessage != null) {
                __sb.Append(", BroadcastMessage: ");
                __sb.Append(BroadcastMessage== null ? "<null>" : BroadcastMessage.ToString());
            }
            if (ModerateEvent != null) {
                __sb.Append(", ModerateEvent: ");
                __sb.Append(ModerateEvent== null ? "<null>" : ModerateEvent.ToString());
            }
            if (AcknowledgeEvent != null) {
                __sb.Append(", AcknowledgeEvent: ");
                __sb.Append(AcknowledgeEvent== null ? "<null>" : AcknowledgeEvent.ToString());
            }
            if (HelpRequest != null) {
                __sb.Append(", HelpRequest: ");
                __sb.Append(HelpRequest== null ? "<null>" : HelpRequest.ToString());
            }
            if (EndHelpRequest != null) {
                __sb.Append(", EndHelpRequest: ");
                __sb.Append(EndHelpRequest== null ? "<null>" : EndHelpRequest.ToString());
            }
            if (MembershipRequest != null) {
                __sb.Append(", MembershipRequest: ");
                __sb.Append(MembershipRequest== null ? "<null>" : MembershipRequest.ToString());
            }
            if (MembershipInvite != null) {
                __sb.Append(", MembershipInvite: ");
                __sb.Append(MembershipInvite== null ? "<null>" : MembershipInvite.ToString());
            }
            if (MembershipRejection != null) {
                __sb.Append(", MembershipRejection: ");
                __sb.Append(MembershipRejection== null ? "<null>" : MembershipRejection.ToString());
            }
            if (GenericHelpRequest != null) {
                __sb.Append(", GenericHelpRequest: ");
                __sb.Append(GenericHelpRequest== null ? "<null>" : GenericHelpRequest.ToString());
            }
            // Closes the parenthesis opened by the constructor's initial text.
            __sb.Append(")");
            return __sb.ToString();
        }
    }
}
