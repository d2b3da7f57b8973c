/*
 * Contract for dependencies that describe a variable into a variable description context.
 */
using Orchard;
namespace Bootstrap.Models
{
	public interface IBootstrapVariable : IDependency
	{
		void Describe(VariableDescriptionContext context);
	}
}
