namespace GooglePlayGames.BasicApi
{
  /// <summary>Indicates a source for data.</summary>
  public enum DataSource 
  {
    // Load from cache falling back to network.
    ReadCacheOrNetwork,

    // Load from network only.
    ReadNetworkOnly
  }
}
