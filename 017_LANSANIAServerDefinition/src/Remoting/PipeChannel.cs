using System;
using System.Collections;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Messaging;

namespace LANSANIA.Remoting.Channels.Pipe
{
  /// <summary>
  /// Remoting channel named "pipe" that sends and receives over a named pipe of this machine. The
  /// transport is the framework's IpcChannel (a unix socket under Mono). The property "pipe"
  /// names the pipe to listen on; "Auto" listens on a pipe of a new unique name.
  /// </summary>
  public class PipeChannel : IChannelSender, IChannelReceiver
  {
    private const string channelName = "pipe";
    private IpcChannel channel;

    public PipeChannel(IDictionary properties, IClientChannelSinkProvider clientSinkProvider, IServerChannelSinkProvider serverSinkProvider)
    {
      Hashtable ipcProperties = new Hashtable();
      ipcProperties["name"] = channelName;
      string pipe = properties == null ? null : properties["pipe"] as string;
      if (pipe == null || pipe.Length == 0 || "Auto".Equals(pipe))
      {
        pipe = channelName + "-" + Guid.NewGuid().ToString("N");
      }
      ipcProperties["portName"] = pipe;
      channel = new IpcChannel(ipcProperties, clientSinkProvider, serverSinkProvider);
    }

    public string ChannelName
    {
      get { return channelName; }
    }

    public int ChannelPriority
    {
      get { return channel.ChannelPriority; }
    }

    public object ChannelData
    {
      get { return channel.ChannelData; }
    }

    public string Parse(string url, out string objectURI)
    {
      return channel.Parse(url, out objectURI);
    }

    public IMessageSink CreateMessageSink(string url, object remoteChannelData, out string objectURI)
    {
      return channel.CreateMessageSink(url, remoteChannelData, out objectURI);
    }

    public string[] GetUrlsForUri(string objectURI)
    {
      return channel.GetUrlsForUri(objectURI);
    }

    public void StartListening(object data)
    {
      channel.StartListening(data);
    }

    public void StopListening(object data)
    {
      channel.StopListening(data);
    }
  }
}
