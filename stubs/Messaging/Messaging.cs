// Stand-in for System.Messaging (MSMQ private queues), which is a Windows service; Mono's own
// System.Messaging fails for this code (new Message().BodyStream is null, FormatName:Direct=TCP:
// paths are not parsed, BeginReceive/EndReceive return nothing).
// Only the members that Client and Service call (and Root, RootVariable for the tests).
// A private queue is a folder under one root folder on this machine: the environment variable
// QUADETOR_MSMQ_ROOT, or <temp>/quadetor-msmq.
// ".\Private$\X" and "FormatName:Direct=TCP:<host>\private$\X" both name the local queue X (any case).
// Each message is one file; a receiver claims it by creating its lock file, so it is received once
// even between two processes, oldest first.
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace System.Messaging
{
    public class Message
    {
        public Stream BodyStream { get; set; }
        public string Label { get; set; }

        public Message()
        {
            BodyStream = new MemoryStream();
            Label = "";
        }
    }

    /// <summary>Bodies travel as the bytes of BodyStream, so the formatter's types are not used.</summary>
    public class XmlMessageFormatter
    {
        public XmlMessageFormatter(Type[] targetTypes)
        {
        }
    }

    public class MessageQueueException : ExternalException
    {
        public MessageQueueException(string message) : base(message) { }
    }

    public delegate void ReceiveCompletedEventHandler(object sender, ReceiveCompletedEventArgs e);

    public class ReceiveCompletedEventArgs : EventArgs
    {
        public IAsyncResult AsyncResult { get; private set; }

        public ReceiveCompletedEventArgs(IAsyncResult result)
        {
            AsyncResult = result;
        }
    }

    public class MessageQueue
    {
        public const string RootVariable = "QUADETOR_MSMQ_ROOT";
        private static long counter;
        private readonly string folder;
        private readonly bool direct;
        private volatile bool closed;

        public XmlMessageFormatter Formatter { get; set; }
        public event ReceiveCompletedEventHandler ReceiveCompleted;

        public MessageQueue(string path)
        {
            folder = Folder(path);
            direct = path.StartsWith("FormatName:Direct=", StringComparison.OrdinalIgnoreCase);
        }

        public static string Root
        {
            get
            {
                string root = Environment.GetEnvironmentVariable(RootVariable);
                return string.IsNullOrEmpty(root) ? Path.Combine(Path.GetTempPath(), "quadetor-msmq") : root;
            }
        }

        private static string Folder(string path)
        {
            int i = path.LastIndexOf("\\private$\\", StringComparison.OrdinalIgnoreCase);
            string name = i < 0 ? "" : path.Substring(i + 10);
            if (name.Length == 0 || name.IndexOfAny(new char[] { '\\', '/' }) >= 0)
            {
                throw new MessageQueueException("Format name or path of a private queue expected: " + path);
            }
            return Path.Combine(Root, name.ToLowerInvariant());
        }

        public static bool Exists(string path)
        {
            return Directory.Exists(Folder(path));
        }

        public static MessageQueue Create(string path)
        {
            MessageQueue q = new MessageQueue(path);
            if (Directory.Exists(q.folder))
            {
                throw new MessageQueueException("Queue already exists: " + path);
            }
            Directory.CreateDirectory(q.folder);
            return q;
        }

        public static void Delete(string path)
        {
            string f = Folder(path);
            if (!Directory.Exists(f))
            {
                throw new MessageQueueException("Queue not found: " + path);
            }
            Directory.Delete(f, true);
        }

        /// <summary>
        /// Stores the whole body stream and the label. A direct format name to a missing queue loses
        /// the message, as MSMQ's direct sending does; a path name to a missing queue throws.
        /// </summary>
        public void Send(Message message)
        {
            if (!Directory.Exists(folder))
            {
                if (direct)
                {
                    return;
                }
                throw new MessageQueueException("Queue not found: " + folder);
            }
            MemoryStream body = new MemoryStream();
            if (message.BodyStream != null)
            {
                message.BodyStream.Position = 0;
                message.BodyStream.CopyTo(body);
            }
            string name = DateTime.UtcNow.Ticks.ToString("D20") + "-" + Interlocked.Increment(ref counter).ToString("D10") + "-" + Guid.NewGuid().ToString("N");
            string tmp = Path.Combine(folder, name + ".tmp");
            using (BinaryWriter w = new BinaryWriter(File.Create(tmp)))
            {
                w.Write(message.Label ?? "");
                w.Write(body.ToArray());
            }
            File.Move(tmp, Path.Combine(folder, name + ".msg"));
        }

        public IAsyncResult BeginReceive()
        {
            ReceiveResult result = new ReceiveResult();
            Thread t = new Thread(() => WaitForMessage(result));
            t.IsBackground = true;
            t.Start();
            return result;
        }

        public Message EndReceive(IAsyncResult asyncResult)
        {
            ReceiveResult result = (ReceiveResult)asyncResult;
            result.AsyncWaitHandle.WaitOne();
            if (result.Message == null)
            {
                throw new MessageQueueException(result.Error);
            }
            return result.Message;
        }

        public void Close()
        {
            closed = true;
        }

        private void WaitForMessage(ReceiveResult result)
        {
            while (!closed)
            {
                if (!Directory.Exists(folder))
                {
                    result.Error = "Queue was deleted: " + folder;
                    break;
                }
                string[] files = Directory.GetFiles(folder, "*.msg");
                Array.Sort(files, StringComparer.Ordinal);
                foreach (string file in files)
                {
                    result.Message = Take(file);
                    if (result.Message != null)
                    {
                        break;
                    }
                }
                if (result.Message != null)
                {
                    break;
                }
                Thread.Sleep(20);
            }
            if (closed && result.Message == null)
            {
                return;
            }
            result.Complete();
            ReceiveCompletedEventHandler handler = ReceiveCompleted;
            if (handler != null)
            {
                handler(this, new ReceiveCompletedEventArgs(result));
            }
        }

        /// <summary>
        /// Claims the message by creating its lock file exclusively (a rename is no claim under Mono,
        /// whose File.Move links and unlinks), reads it and deletes it.
        /// </summary>
        private static Message Take(string file)
        {
            string lockFile = file + ".lock";
            try
            {
                File.Open(lockFile, FileMode.CreateNew).Close();
            }
            catch (IOException)
            {
                return null;  // another receiver has it
            }
            Message m = null;
            if (File.Exists(file))
            {
                m = new Message();
                using (BinaryReader r = new BinaryReader(File.OpenRead(file)))
                {
                    m.Label = r.ReadString();
                    m.BodyStream = new MemoryStream(r.ReadBytes((int)(r.BaseStream.Length - r.BaseStream.Position)));
                }
                File.Delete(file);
            }
            File.Delete(lockFile);
            return m;
        }

        private class ReceiveResult : IAsyncResult
        {
            private readonly ManualResetEvent done = new ManualResetEvent(false);
            public Message Message;
            public string Error;

            public void Complete()
            {
                done.Set();
            }

            public object AsyncState { get { return null; } }
            public WaitHandle AsyncWaitHandle { get { return done; } }
            public bool CompletedSynchronously { get { return false; } }
            public bool IsCompleted { get { return done.WaitOne(0); } }
        }
    }
}
