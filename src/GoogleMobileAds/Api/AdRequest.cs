namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An ad request, made with its Builder.
    /// </summary>
    public class AdRequest
    {
        private AdRequest()
        {
        }

        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }
}
