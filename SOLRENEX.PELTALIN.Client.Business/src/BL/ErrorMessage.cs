/*
 * Holds the name, description and type text for one error.
 */
namespace SOLRENEX.PELTALIN.Client.Business.BL
{
	public class ErrorMessage
	{
        public string Name { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
	}
}
