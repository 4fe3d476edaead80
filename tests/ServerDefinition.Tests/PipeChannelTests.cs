/*
 * Registers a pipe channel in this domain, publishes an Echo object on it, and calls the object
 * from a second application domain. The second domain runs Call through DoCallBack. Call reads the
 * URL from domain data and stores the reply under "answer". The test compares that reply with its
 * own domain's friendly name, which shows the call ran in the serving domain.
 */
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using LANSANIA.Remoting.Channels.Pipe;
using Xunit;

namespace ServerDefinition.Tests
{
	public class Echo : MarshalByRefObject
	{
		public string Say(string text) { return AppDomain.CurrentDomain.FriendlyName + ":" + text; }
	}

	public class PipeChannelTests
	{
		[Fact]
		public void ServesAnObjectOverTheNamedPipe()
		{
			Hashtable properties = new Hashtable();
			properties.Add("pipe", "Auto");
			PipeChannel channel = new PipeChannel(properties, null, null);
			ChannelServices.RegisterChannel(channel, false);
			try
			{
				Assert.Same(channel, ChannelServices.GetChannel("pipe"));
				RemotingServices.Marshal(new Echo(), "Tests.Echo", typeof(Echo));
				string[] urls = channel.GetUrlsForUri("Tests.Echo");

				// Another domain reaches it only through the channel.
				AppDomainSetup setup = new AppDomainSetup();
				setup.ApplicationBase = System.IO.Path.GetDirectoryName(typeof(Echo).Assembly.Location);
				AppDomain other = AppDomain.CreateDomain("client", null, setup);
				try
				{
					other.SetData("url", urls[0]);
					other.DoCallBack(Call);
					Assert.Equal(AppDomain.CurrentDomain.FriendlyName + ":hi", other.GetData("answer"));
				}
				finally
				{
					AppDomain.Unload(other);
				}
			}
			finally
			{
				// Unregistering in finally frees the channel name for later tests, even when an
				// assertion fails.
				ChannelServices.UnregisterChannel(channel);
			}
		}

		static void Call()
		{
			// Channel registrations belong to each domain, so the client domain registers a pipe
			// channel of its own before it activates the proxy.
			ChannelServices.RegisterChannel(new PipeChannel(null, null, null), false);
			Echo echo = (Echo)Activator.GetObject(typeof(Echo), (string)AppDomain.CurrentDomain.GetData("url"));
			AppDomain.CurrentDomain.SetData("answer", echo.Say("hi"));
		}
	}
}
