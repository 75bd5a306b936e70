// Stand-in for the ERP's database context (MyAppExt.Db.Contexts.ExtendedAppDbContext): EF Core on SQLite
// instead of Firebird, with the keys and relationships the plug-in's FindAsync calls and navigations need.
using Microsoft.EntityFrameworkCore;
using MyApp.Domain.Entities;

namespace MyAppExt.Db.Contexts;

public partial class ExtendedAppDbContext : DbContext
{
    public ExtendedAppDbContext(DbContextOptions<ExtendedAppDbContext> options) : base(options)
    {
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Empresa>(e =>
        {
            e.HasKey(x => x.CodiEmpresa);
            e.Property(x => x.CodiEmpresa).ValueGeneratedNever();
            e.HasOne(x => x.Moneda).WithMany().HasForeignKey(x => x.CodiMoneda);
        });
        modelBuilder.Entity<Moneda>().HasKey(x => x.CodiMoneda);
        modelBuilder.Entity<MonedaCanvi>().HasKey(x => new { x.CodiEmpresa, x.CodiMoneda });
        modelBuilder.Entity<Magatzem>().HasKey(x => new { x.CodiEmpresa, x.CodiMagatzem });
        modelBuilder.Entity<FormaPago>().HasKey(x => x.CodiFormaPago);
        modelBuilder.Entity<Representant>(e =>
        {
            e.HasKey(x => x.CodiRepresentant);
            e.Property(x => x.CodiRepresentant).ValueGeneratedNever();
        });
        modelBuilder.Entity<Creditor>(e =>
        {
            e.HasKey(x => x.CodiCreditor);
            e.Property(x => x.CodiCreditor).ValueGeneratedNever();
        });
        modelBuilder.Entity<Tarifa>(e =>
        {
            e.HasKey(x => x.CodiTarifa);
            e.Property(x => x.CodiTarifa).ValueGeneratedNever();
        });
        modelBuilder.Entity<ModalitatIva>(e =>
        {
            e.HasKey(x => x.CodiModalitatIva);
            e.Property(x => x.CodiModalitatIva).ValueGeneratedNever();
        });
        modelBuilder.Entity<Pais>().HasKey(x => x.CodiPais);
        modelBuilder.Entity<TipusIva>(e =>
        {
            e.HasKey(x => x.CodiTipusIva);
            e.Property(x => x.CodiTipusIva).ValueGeneratedNever();
        });

        modelBuilder.Entity<Client>(e =>
        {
            e.HasKey(x => new { x.CodiEmpresa, x.CodiClient });
            e.HasMany(x => x.Adreces).WithOne().HasForeignKey(x => new { x.CodiEmpresa, x.CodiClient });
            e.HasMany(x => x.PreusEspecials).WithOne().HasForeignKey(x => new { x.CodiEmpresa, x.CodiClient });
        });
        modelBuilder.Entity<ClientAdreca>().HasKey(x => new { x.CodiEmpresa, x.CodiClient, x.CodiAdreca });
        modelBuilder.Entity<PreuEspecial>()
            .HasKey(x => new { x.CodiEmpresa, x.CodiClient, x.CodiArticle, x.CodiMoneda, x.DataIni });

        modelBuilder.Entity<Article>().HasKey(x => new { x.CodiEmpresa, x.CodiArticle });
        modelBuilder.Entity<SerieLot>()
            .HasKey(x => new { x.CodiEmpresa, x.CodiArticle, x.CodiMagatzem, x.CodiSerieLot });

        modelBuilder.Entity<ComandaVenta>(e =>
        {
            e.HasKey(x => x.KeyDoc);
            e.Property(x => x.KeyDoc).ValueGeneratedOnAdd();
            e.HasOne(x => x.Empresa).WithMany().HasForeignKey(x => x.CodiEmpresa);
            e.HasOne(x => x.Moneda).WithMany().HasForeignKey(x => x.CodiMoneda);
            e.HasOne(x => x.Client).WithMany().HasForeignKey(x => new { x.CodiEmpresa, x.CodiClient });
            e.HasOne(x => x.ModalitatIva).WithMany().HasForeignKey(x => x.CodiModalitatIva);
            e.HasMany(x => x.Articles).WithOne(x => x.ComandaVenta).HasForeignKey(x => x.KeyDoc)
                .OnDelete(DeleteBehavior.Cascade);
        });
        modelBuilder.Entity<ComandaVentaArticle>(e =>
        {
            e.HasKey(x => new { x.KeyDoc, x.Linia });
            e.HasOne(x => x.TipusIva).WithMany().HasForeignKey(x => x.CodiTipusIva);
        });

        modelBuilder.Entity<AlbaraVenta>(e =>
        {
            e.HasKey(x => x.KeyDoc);
            e.Property(x => x.KeyDoc).ValueGeneratedOnAdd();
            e.HasMany(x => x.Articles).WithOne().HasForeignKey(x => x.KeyDoc);
        });
        modelBuilder.Entity<AlbaraVentaArticle>().HasKey(x => new { x.KeyDoc, x.Linia });
    }
}
