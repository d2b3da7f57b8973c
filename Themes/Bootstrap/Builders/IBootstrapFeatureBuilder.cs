/*
 * Contract for dependencies that describe themselves into a builder description context.
 */
using Orchard;
namespace Bootstrap.Builders
{
	public interface IBootstrapFeatureBuilder : IDependency
	{
		void Describe(BuilderDescriptionContext context);
	}
}
