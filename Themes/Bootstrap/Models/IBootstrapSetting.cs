/*
 * Contract for dependencies that describe a setting into a setting description context.
 */
using Orchard;
namespace Bootstrap.Models
{
	public interface IBootstrapSetting : IDependency
	{
		void Describe(SettingDescriptionContext context);
	}
}
