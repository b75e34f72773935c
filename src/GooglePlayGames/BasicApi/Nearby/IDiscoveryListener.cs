namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Interface for receiving discovered Google Nearby Connections remote
    /// endpoints.
    /// </summary>
    public interface IDiscoveryListener
    {

        /// <summary>
        /// Called when another local endpoint is discovered which is not on the
        /// lost list.
        /// </summary>
        /// <param name="discoveredEndpoint">The comprehensive details of the
        /// discovered endpoint.</param>
        void OnEndpointFound(EndpointDetails discoveredEndpoint);

        /// <summary>
        /// Raises the endpoint lost event. This indicates that we are no longer
        /// discovering the endpoint and will not until it is neutral again.
        /// </summary>
        /// <param name="lostEndpointId">Identifier for the endpoint.</param>
        void OnEndpointLost(string lostEndpointId);
    }
}
