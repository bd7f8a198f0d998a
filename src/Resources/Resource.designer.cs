namespace HockeyCourtCRM
{
    public class Resource
    {
        public class Drawable
        {
            public const int notification = 2130837504;
        }
    }
}
