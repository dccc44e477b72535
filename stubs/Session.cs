// Stands in for the Nirvana realm server.
using System;
using System.IO;
using System.Threading;

namespace Apama.Nirvana.TradingServices.QueuesTrading
{
	public class Message
	{
		public string Id;
	}

	public class MessageEventArgs : EventArgs
	{
		public Message Message;
	}

	public interface IConsumer
	{
		event EventHandler<MessageEventArgs> MessageReceived;
	}

	public class Session : IConsumer, IDisposable
	{
		private string path;
		private volatile bool running;
		public Session Queues;
		public event EventHandler<MessageEventArgs> MessageReceived;

		public Session(string url)
		{
			path = url;
			Queues = this;
		}

		public void Initialize()
		{
			running = true;
			new Thread(Poll).Start();
		}

		public IConsumer CreateConsumer(string queue, string selector)
		{
			path = Path.Combine(path, queue);
			return this;
		}

		private void Poll()
		{
			while (running)
			{
				if (MessageReceived != null)
				{
					// Messages here are files in a local folder, deleted before the event fires; a
					// real session receives them from a realm server.
					string[] files = Directory.GetFiles(path);
					Array.Sort(files, StringComparer.Ordinal);
					foreach (string file in files)
					{
						File.Delete(file);
						MessageReceived(this, new MessageEventArgs { Message = new Message { Id = Path.GetFileName(file) } });
					}
				}
				Thread.Sleep(100);
			}
		}

		public void Dispose()
		{
			running = false;
		}
	}
}
