// Stand-in for OzNet's message layer (ProtoBuf.Net): the message base class, the factory that maps ids to
// message classes, the listener table that dispatches them, and the library's logger.
using System;
using System.Collections.Generic;
using System.IO;

namespace ProtoBuf.Net
{
    /// <summary>Base of every generated message: its id and its hand-written protobuf Read/Write.</summary>
    public class Msg
    {
        public uint _MsgId;

        public virtual void Read(ProtoReader reader) { }

        public virtual void Write(ProtoWriter writer) { }

        /// <summary>The message's protobuf body.</summary>
        public byte[] ToBytes()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (ProtoWriter writer = ProtoWriter.Create(stream, null, null))
                {
                    Write(writer);
                    writer.Close();
                }
                return stream.ToArray();
            }
        }

        /// <summary>Fills the message from a protobuf body.</summary>
        public void FromBytes(byte[] body)
        {
            using (MemoryStream stream = new MemoryStream(body))
            using (ProtoReader reader = ProtoReader.Create(stream, null, null, body.Length))
            {
                Read(reader);
            }
        }
    }

    /// <summary>Maps a message id to the class that reads it.</summary>
    public class MsgFactory
    {
        private readonly Dictionary<uint, Func<Msg>> creators = new Dictionary<uint, Func<Msg>>();
        private readonly Dictionary<string, Func<Msg>> byName = new Dictionary<string, Func<Msg>>();

        public void RegCreator<T>() where T : Msg, new()
        {
            uint id = new T()._MsgId;
            if (id != 0)
            {
                creators[id] = () => new T();
            }
            byName[typeof(T).Name] = () => new T();
        }

        /// <summary>A new message for the id, or null when none is registered.</summary>
        public Msg Create(uint msgId)
        {
            Func<Msg> creator;
            return creators.TryGetValue(msgId, out creator) ? creator() : null;
        }

        /// <summary>A new message by class name, or null when none is registered.</summary>
        public Msg Create(string name)
        {
            Func<Msg> creator;
            return byName.TryGetValue(name, out creator) ? creator() : null;
        }
    }

    public delegate void MsgHandler(Msg msg, MsgRouter target);

    /// <summary>Keeps the listeners of each message class and hands messages to them.</summary>
    public class MsgRouter
    {
        private readonly Dictionary<Type, List<MsgHandler>> listeners = new Dictionary<Type, List<MsgHandler>>();

        public void AddMessageListener<T>(MsgHandler handler) where T : Msg
        {
            List<MsgHandler> list;
            if (!listeners.TryGetValue(typeof(T), out list))
            {
                listeners[typeof(T)] = list = new List<MsgHandler>();
            }
            // a handler listens once (DungeonManager.Init registers again for every battle)
            if (!list.Contains(handler))
            {
                list.Add(handler);
            }
        }

        public void RemoveMessageListener<T>(MsgHandler handler) where T : Msg
        {
            List<MsgHandler> list;
            if (listeners.TryGetValue(typeof(T), out list))
            {
                list.Remove(handler);
            }
        }

        /// <summary>Hands the message to its class's listeners, as they stand when it arrives.</summary>
        public void FireMsg(Msg msg)
        {
            List<MsgHandler> list;
            if (msg == null || !listeners.TryGetValue(msg.GetType(), out list))
            {
                return;
            }
            foreach (MsgHandler handler in list.ToArray())
            {
                handler(msg, this);
            }
        }
    }

    public enum LogLevel
    {
        Debug,
        Info,
        Warn,
        Err,
    }

    public static class Logger
    {
        public static void Log(string text, LogLevel level)
        {
            Console.Error.WriteLine("[OzNet " + level + "] " + text);
        }
    }
}
