/*
 * Contract for a setting category with a name, a priority and an Advanced flag.
 */
using Orchard;
namespace Bootstrap.Models
{
	public interface IBootstrapSettingCategory
	{
		string Name { get; }
		int Priority { get; }
		bool Advanced { get; }
	}
}
