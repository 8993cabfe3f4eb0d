// Stands in for the BottleClient library's MessageCodeMap: numbers message types and frames them.
using System;
using System.Collections.Generic;
using Google.Protobuf;
using Google.Protobuf.Reflection;

namespace BottleClient
{
    public static class MessageCodeMap
    {
        private static readonly Dictionary<Type, int> codes = new Dictionary<Type, int>();
        private static readonly Dictionary<int, MessageDescriptor> messages = new Dictionary<int, MessageDescriptor>();

        /// <summary>
        /// Numbers the top-level messages of the dependencies, then the descriptor's own, from 1.
        /// </summary>
        public static void Init(FileDescriptor descriptor)
        {
            lock (codes)
            {
                codes.Clear();
                messages.Clear();
                Add(descriptor, new HashSet<FileDescriptor>());
            }
        }

        private static void Add(FileDescriptor file, HashSet<FileDescriptor> done)
        {
            if (!done.Add(file))
                return;
            foreach (FileDescriptor dependency in file.Dependencies)
                Add(dependency, done);
            foreach (MessageDescriptor message in file.MessageTypes)
            {
                int code = messages.Count + 1;
                codes[message.ClrType] = code;
                messages[code] = message;
            }
        }

        /// <summary>Code as 2 bytes big-endian, then the message bytes.</summary>
        public static byte[] Frame(IMessage message)
        {
            int code;
            lock (codes)
                if (!codes.TryGetValue(message.GetType(), out code))
                    throw new ArgumentException("Message type not in the code map: " + message.GetType().Name);
            byte[] body = message.ToByteArray();
            byte[] frame = new byte[body.Length + 2];
            frame[0] = (byte)(code >> 8);
            frame[1] = (byte)code;
            Buffer.BlockCopy(body, 0, frame, 2, body.Length);
            return frame;
        }

        /// <summary>Parses a frame; null when its code is unknown.</summary>
        public static IMessage Unframe(byte[] frame)
        {
            MessageDescriptor message;
            lock (codes)
                if (!messages.TryGetValue((frame[0] << 8) | frame[1], out message))
                    return null;
            return message.Parser.ParseFrom(frame, 2, frame.Length - 2);
        }
    }
}
