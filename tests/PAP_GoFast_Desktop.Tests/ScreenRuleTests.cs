/*
 * Checks that the reception converter turns a boolean into Sim or Não text and back, and shows a
 * null value as ERRO.
 */
using System.Globalization;
using PAP_GoFast_Desktop.Interfaces.UserNotification;
using Xunit;

namespace PAP_GoFast_Desktop.Tests
{
    /// <summary>Rules of the screens that run without a window.</summary>
    public class ScreenRuleTests
    {
        [Fact]
        public void NotificationListShowsReceptionAsSimOrNao()
        {
            RecebidoConverter converter = new RecebidoConverter();

            Assert.Equal("Sim", converter.Convert(true, typeof(string), null, CultureInfo.InvariantCulture));
            Assert.Equal("Não", converter.Convert(false, typeof(string), null, CultureInfo.InvariantCulture));
            // A null input is expected to give ERRO rather than throw.
            Assert.Equal("ERRO", converter.Convert(null, typeof(string), null, CultureInfo.InvariantCulture));
            // Upper-case SIM is expected to give true, so the reverse conversion does not require
            // the Sim casing produced forward.
            Assert.Equal(true, converter.ConvertBack("SIM", typeof(bool), null, CultureInfo.InvariantCulture));
            Assert.Equal(false, converter.ConvertBack("Não", typeof(bool), null, CultureInfo.InvariantCulture));
        }
    }
}
