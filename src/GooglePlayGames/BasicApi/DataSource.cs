/*
 * Chooses whether a read may be served from cache or must come from the network.
 */
namespace GooglePlayGames.BasicApi
{
    public enum DataSource
    {
        ReadCacheOrNetwork = 0, ReadNetworkOnly = 1
    }
}
