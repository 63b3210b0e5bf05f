/*
 * Wraps a Thrift messaging Message so it can be read and written as a Thrift struct while also
 * exposing parsed views of it. Read fills the message and then calls SetFrom, which caches the
 * Contents JSON parsed into a PTree and the Sent and Expiration timestamps converted to DateTime.
 * Write writes the wrapped message as it is. State changes are tracked against the remote value so
 * callers can tell when a change needs to be sent back.
 */
using System;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Internal
{
  public class MessageAdapter : TAbstractBase, TBase {

    internal Dalrovik.Beast.Messaging.Message message;
    /// <summary>
    /// Holds the state seen before the first local change; null means nothing has changed since
    /// loading or the last reset.
    /// </summary>
    internal Dalrovik.Beast.Messaging.MessageState?  remoteState = null;
    internal bool deleted = false;

    private Dalrovik.Guts.PTree.PTree contents;
    private DateTime sent = new DateTime();
    private DateTime? expiration;

    public void SetFrom(Dalrovik.Beast.Messaging.Message message)
    {
      this.message = message;

      if( null!=message.Contents )
      {
        contents = JsonHelpers.Deserialize<Dalrovik.Guts.PTree.PTree>(message.Contents);
      }

      sent = ThriftConversions.ConvertTimestamp(message.Sent);

      if( null!=message.Expiration )
      {
        expiration = ThriftConversions.ConvertTimestamp(message.Expiration);
      }
      else
      {
        expiration = null;
      }
    }

    public virtual void Read(TProtocol tProtocol)
    {

      // A message object that already exists is reused on later reads.
      if( null==message )
      {
        message = new Dalrovik.Beast.Messaging.Message();
      }

      message.Read(tProtocol);
      SetFrom(message);
    }
    public virtual void Write(TProtocol tProtocol)
    {
      message.Write(tProtocol);
    }

    public String Message{
      get{
        return MetadataValue(Dalrovik.Beast.Inbox.inboxConstants.MessageMetadataKey);
      }
    }
    public String CleanMessage{
      get{
        return MetadataValue(Dalrovik.Beast.Inbox.inboxConstants.CleanMessageMetadataKey);
      }
    }
    private String MetadataValue(String key)
    {
      String value = null;
      if( null!=message.Metadata )
      {
        // Gives null when the key is missing or the message has no metadata.
        message.Metadata.TryGetValue(key, out value);
      }
      return value;
    }
    public Dalrovik.Beast.Messaging.MessageId Id{
      get{
        return message.Id;
      }
    }
    public Dalrovik.Beast.Core.ServiceObjectRef Sender{
      get{
        return message.Sender;
      }
    }

    public Dalrovik.Beast.Messaging.MessageState State{
      get {
        return message.State;
      }
      set {

        // Only the first set records the baseline, so changing from state A to B and back to A
        // leaves StateDirty false.
        if( !remoteState.HasValue )
        {
          remoteState = message.State;
        }

        message.State = value;
      }
    }

    public bool StateDirty {
      get {
        return remoteState.HasValue && ( remoteState.Value != message.State );
      }
    }

    public void ResetDirtyState()
    {
      // Makes the current state the new baseline for the next set.
      remoteState = null;
    }

    public String Type{
      get {
        return message.Type;
      }
    }

    public Dalrovik.Guts.PTree.PTree Contents{
      get{
        return contents;
      }
    }
    public DateTime Sent
    {
      get{
        return sent;
      }
    }

    public DateTime? Expiration{
      get{
        return expiration;
      }
    }

    public Dalrovik.Beast.Games.GameRef SenderAsGameRef()
    {
      return Dalrovik.Beast.GamesService.GameRefOrNil(Sender);
    }
  }
}
