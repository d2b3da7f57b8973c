/*
 * Contract for a variable section with a name, a priority and a settable category.
 */
using Orchard;
namespace Bootstrap.Models
{
	public interface IBootstrapVariableSection
	{
		string Name { get; }
		int Priority { get; }
		IBootstrapVariableCategory Category { get; set; }
	}
}
