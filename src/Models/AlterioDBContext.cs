/*
 * Defines the Entity Framework context the controllers use for all reads and writes. It exposes
 * one DbSet property for each model class.
 */
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;


namespace telvoFen.Models
{
    public class AlterioDBContext : DbContext
    {
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Without this removal, EF would look for pluralized table names such as tbCategories.
            // With it, each entity maps to a table named after its class, such as tbCategory.
            modelBuilder.Conventions.Remove<System.Data.Entity.ModelConfiguration.Conventions.PluralizingTableNameConvention>();
        }

        public DbSet<tbCategory> Category { get; set; }
        public DbSet<tbCompany> Company { get; set; }
        public DbSet<tbExhibition> Exhibition { get; set; }
        public DbSet<tbNews> News { get; set; }
        public DbSet<tbProduct> Product { get; set; }
        public DbSet<tbRelax> Relax { get; set; }
        public DbSet<tbSubCategory> SubCategory { get; set; }
        public DbSet<tbVideo> Video { get; set; }
        public DbSet<vSubNavigation> SubNavigation { get; set; }
        public DbSet<tbFeatureEvent> Feature { get; set; }
        public DbSet<tbLink> Link { get; set; }
    }

}
