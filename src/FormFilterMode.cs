/*
 * Names the four filter modes: category, location, unassigned, search.
 */
namespace TelreRo.HomeManager.DAL
{
	public enum FormFilterMode
	{
		ByCategory,
		ByLocation,
		NotAssigned,
		Search
		
	}

}
