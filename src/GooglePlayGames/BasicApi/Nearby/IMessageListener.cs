namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Interface of a listener to receive messages. Strictly for asynchronous
    /// messages.
    /// </summary>
    public interface IMessageListener
    {
        /// <summary>
        /// isReliableMessage tells whether data came over the reliable or the unreliable channel.
        /// </summary>
        void OnMessageReceived(string remoteEndpointId, byte[] data, bool isReliableMessage);
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }
}
