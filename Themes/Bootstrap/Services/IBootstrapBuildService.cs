/*
 * Contract for building output as a string, or writing it to a file and reporting success.
 */
using Orchard;
namespace Bootstrap.Services
{
	public interface IBootstrapBuildService : IDependency
	{
		string Build();
		bool BuildToFile();
	}
}
