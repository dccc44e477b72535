/*
 * Subscribes to a named queue over a session and prints each received message's id until Enter is
 * pressed, then disposes the session.
 */
using System;
using Apama.Nirvana.TradingServices.QueuesTrading;

namespace GarnoNia.Nirvana.Samples
{
    
	public class ExQueueConsumer
	{
		private string url;
		private string queue;
		
		public ExQueueConsumer(string rname, string qname)
		{
			url=rname;
			queue=qname;
			// Construction blocks here, returning only after the session closes.
			this.start();
		}
		
		private void start()
		{
            using (Session session = new Session(url))
            {
                session.Initialize();

                IConsumer Subscriber = session.Queues.CreateConsumer(queue, null);

                Subscriber.MessageReceived += (s, e) =>
                {

                    // process the received message
                    ProcessMessage(e.Message);
                };
                                
                // Holds the session open while the handler prints messages; leaving the using
                // block disposes it.
                Console.ReadLine();
                Console.WriteLine("Exiting the application");
            }
		}
		
        public void  ProcessMessage(Object m)
		{
            // A non-Message argument throws InvalidCastException.
            Message msg = (Message)m;
            Console.WriteLine("Message :"+msg.Id);
		}
		
		private static void  Main(string[] args)
		{
			// Expects a session address, then a queue name; fewer than two arguments throws
			// IndexOutOfRangeException.
			new ExQueueConsumer(args[0],args[1]);
		}
	}
}
