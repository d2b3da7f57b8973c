/*
 * Contract for supplying default feature states through a default settings context.
 */
using Orchard;
namespace Bootstrap.Services
{
	public interface IBootstrapDefaults : IDependency
	{
		int Priority { get; }
		void Define(BootstrapDefaultSettingsContext context);
	}
}
