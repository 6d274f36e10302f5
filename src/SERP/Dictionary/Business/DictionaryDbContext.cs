/*
 * Entity Framework context whose Banks set is the table that BankRepository queries and changes.
 */
using Microsoft.EntityFrameworkCore;
using SERP.Dictionary.Entities;

namespace SERP.Dictionary.Business
{
public class DictionaryDbContext : DbContext
{
public DictionaryDbContext(DbContextOptions<DictionaryDbContext> options) : base(options)
{
}

public DbSet<Bank> Banks { get; set; }
}
}
