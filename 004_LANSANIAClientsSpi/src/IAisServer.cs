namespace LANSANIA.Clients.Spi {
    /// <summary>
    /// What AisServerFactory hands out: the client class named by the client assembly's
    /// ServiceProviderAttribute. Its services are reached through the views that extend it,
    /// such as Configuration.IConfigAisServer.
    /// </summary>
    public interface IAisServer {
    }
}
