/*
 * Nearby listener contracts: discovery reports endpoints found, with details, and lost, by id;
 * messaging reports raw payload bytes with a reliability flag, and reports disconnects; plus an
 * initialization status enum with 0 as Success.
 */
namespace GooglePlayGames.BasicApi.Nearby
{
    public interface IDiscoveryListener
    {
        void OnEndpointFound(EndpointDetails discoveredEndpoint);

        void OnEndpointLost(string lostEndpointId);
    }

    public interface IMessageListener
    {
        void OnMessageReceived(string remoteEndpointId, byte[] data, bool isReliableMessage);

        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }

    public enum InitializationStatus
    {
        Success = 0,
        VersionUpdateRequired,
        InternalError,
    }
}
