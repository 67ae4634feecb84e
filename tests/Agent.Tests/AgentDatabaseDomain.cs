using System;
using System.IO;
using System.Reflection;

namespace Agent.Tests
{
	/// <summary>
	/// Runs static test bodies in an app domain whose config points the agent's DatabaseDirectory
	/// at a fresh lower-case temp folder (the agent reads the folder from its app config only).
	/// </summary>
	public sealed class AgentDatabaseDomain : IDisposable
	{
		private readonly AppDomain domain;
		private readonly Runner runner;

		public AgentDatabaseDomain()
		{
			this.Directory = Path.Combine(Path.GetTempPath(), "agentdb-" + Guid.NewGuid().ToString("N")).ToLowerInvariant();
			System.IO.Directory.CreateDirectory(this.Directory);
			var config = Path.Combine(this.Directory, "test.config");
			File.WriteAllText(config,
				"<?xml version=\"1.0\"?><configuration><appSettings>" +
				"<add key=\"DatabaseDirectory\" value=\"" + this.Directory + "\"/>" +
				"</appSettings></configuration>");
			this.domain = AppDomain.CreateDomain("agentdb", null, new AppDomainSetup
			{
				ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
				ConfigurationFile = config,
			});
			this.runner = (Runner)this.domain.CreateInstanceAndUnwrap(typeof(Runner).Assembly.FullName, typeof(Runner).FullName);
		}

		public string Directory { get; }

		/// <summary>
		/// Calls the static method of the type in the domain; an exception there fails here with
		/// its text.
		/// </summary>
		public void Run(Type type, string method)
		{
			var error = this.runner.Run(type.FullName, method);
			if (error != null)
			{
				throw new Exception(error);
			}
		}

		public void Dispose()
		{
			AppDomain.Unload(this.domain);
			System.IO.Directory.Delete(this.Directory, true);
		}

		public sealed class Runner : MarshalByRefObject
		{
			public string Run(string type, string method)
			{
				try
				{
					typeof(Runner).Assembly.GetType(type).GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
					return null;
				}
				catch (TargetInvocationException ex)
				{
					return ex.InnerException.ToString();
				}
			}
		}
	}
}
