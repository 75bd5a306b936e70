// Stand-in for the ERP's sign-in: the session of the signed-in user (SessioDto) and ISessioInfoService. There is no
// sign-in here: ConfigSessioInfoService reads empresa, canal, usuari, exercici and serie from the host's settings
// (section "Sessio") and takes today as the work date.
using Microsoft.Extensions.Configuration;
using MyApp.Application.Features.SessioFeatures.Projections;

namespace MyApp.Application.Features.SessioFeatures.Projections
{
    public class SessioDto
    {
        public int CodiEmpresa { get; init; }
        public int CodiCanal { get; init; }
        public int CodiUsuari { get; init; }
        public int CodiExercici { get; init; }
        public string CodiSerie { get; init; } = string.Empty;
        public DateTime DataTreball { get; init; }
    }
}

namespace MyApp.Application.Infrastructure.Auth
{
    public interface ISessioInfoService
    {
        SessioDto GetSessio();
    }

    public class ConfigSessioInfoService : ISessioInfoService
    {
        private readonly IConfiguration configuration;

        public ConfigSessioInfoService(IConfiguration configuration) => this.configuration = configuration;

        public SessioDto GetSessio()
        {
            var sessio = configuration.GetSection("Sessio");
            return new SessioDto
            {
                CodiEmpresa = sessio.GetValue<int>("CodiEmpresa"),
                CodiCanal = sessio.GetValue<int>("CodiCanal"),
                CodiUsuari = sessio.GetValue<int>("CodiUsuari"),
                CodiExercici = sessio.GetValue<int>("CodiExercici"),
                CodiSerie = sessio.GetValue<string>("CodiSerie") ?? string.Empty,
                DataTreball = DateTime.Today
            };
        }
    }
}
