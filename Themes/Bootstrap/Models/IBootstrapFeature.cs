/*
 * Contract for dependencies that describe a Bootstrap feature into a feature description context.
 */
using Orchard;
namespace Bootstrap.Models
{
	public interface IBootstrapFeature : IDependency
	{
		void Describe(FeatureDescriptionContext context);
	}
}
