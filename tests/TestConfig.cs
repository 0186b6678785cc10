using System;
using System.IO;
using DordeZa.Utilities.AppDomainUtils;

namespace DordeZa.Tests
{
    /// <summary>
    /// Points the user's application data (Mono reads XDG_CONFIG_HOME) at a new empty folder while
    /// a test runs, so that the suite's config file starts absent.
    /// </summary>
    internal sealed class TestConfig : IDisposable
    {
        private readonly string _previous = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        private TestConfig()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigAppDomain.ConfigFilePath));
        }

        public static TestConfig Empty() => new TestConfig();

        public void Dispose() => Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _previous);
    }
}
