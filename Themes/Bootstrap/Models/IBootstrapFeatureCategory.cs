/*
 * Read-only contract for a feature category's name and priority.
 */
using Orchard;
namespace Bootstrap.Models
{
	public interface IBootstrapFeatureCategory
	{
		string Name { get; }
		int Priority { get; }
	}
}
