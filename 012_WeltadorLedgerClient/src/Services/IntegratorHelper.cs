/*
 * Picks an IIntegrator implementation from an integrator id and a test flag. Only "SUPER" selects
 * the Super clients; every other id, null included, gets a DigitalPlanet client.
 */
using log4net;
using Weltador.Ledger.TypeLibrary;

namespace Weltador.Ledger.Client.Services
{
    public class IntegratorHelper
    {
        public static IIntegrator GetIntegrator(string integratorId, bool isTestAccount)
        {
            switch (integratorId)
            {
                case "SUPER":
                    if (isTestAccount) return new SuperTestService();
                    else return new SuperProdService();
                case "DIGITAL_PLANET":
                default:
                    if (isTestAccount) return new DigitalPlanetTestService();
                    else return new DigitalPlanetProdService();
            }
        }
    }
}
