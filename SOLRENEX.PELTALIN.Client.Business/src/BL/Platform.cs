/*
 * Holds a platform's numeric ID and display name.
 */
namespace SOLRENEX.PELTALIN.Client.Business.BL
{
    public class Platform
    {
        public int PlatformID { get; set; }

        public string PlatformName { get; set; }

        public Platform()
        {
        }
    }
}
