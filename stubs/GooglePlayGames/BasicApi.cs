// Stand-in for the Google Play Games plug-in: the client configuration and the data source of a request.
namespace GooglePlayGames.BasicApi
{
    public enum DataSource
    {
        ReadCacheOrNetwork
    }

    public class PlayGamesClientConfiguration
    {
        PlayGamesClientConfiguration()
        {
        }

        public class Builder
        {
            public Builder EnableSavedGames()
            {
                return this;
            }

            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }
}
