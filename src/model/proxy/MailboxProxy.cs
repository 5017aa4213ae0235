/*
 * An in-memory list of mailbox messages in insertion order, with lookup and removal by Id done by
 * a linear scan. The list itself is exposed, so callers can change it without going through these
 * methods.
 */
using System.Collections.Generic;
using Brirerix.model.mailbox;

namespace Brirerix.model.proxy {
  public class MailboxProxy {
    private readonly List<MailboxMessageModel> _messages = new List<MailboxMessageModel> ();
    public List<MailboxMessageModel> Messages => _messages;
    public int MessagesCount => _messages.Count;

    public int UnreadMessagesCount {
      get {
        var count = 0;
        foreach (var message in _messages) {
          // A State of 0 is what counts as unread here.
          if (message.State == 0) {
            count++;
          }
        }
        return count;
      }
    }

    public MailboxMessageModel GetMessage (int id) {
      foreach (var message in _messages) {
        if (message.Id == id) {
          return message;
        }
      }
      return null;
    }

    public void AddMessage (MailboxMessageModel messageModel) {
      _messages.Add (messageModel);
    }

    public void AddMessages (List<MailboxMessageModel> messages) {
      _messages.AddRange (messages);
    }

    /// <summary>
    /// Only the first message with a matching Id is removed; any duplicates stay.
    /// </summary>
    public void RemoveMessage (int messageId) {
      for (var i = 0; i < _messages.Count; i++) {
        var message = _messages[i];
        if (message.Id == messageId) {
          _messages.RemoveAt (i);
          break;
        }
      }
    }
  }
}
