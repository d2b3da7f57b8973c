/*
 * Read-only contract for a variable category's name and priority.
 */
using Orchard;
namespace Bootstrap.Models
{
	public interface IBootstrapVariableCategory
	{
		string Name { get; }
		int Priority { get; }
	}
}
