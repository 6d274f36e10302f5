/*
 * Reads and writes Bank rows through DictionaryDbContext, finding each single bank by its code. It
 * can fetch one bank, list a filtered and sorted page, insert or overwrite a bank, and remove one.
 * SaveAsync and DeleteAsync both start with GetAsync, and each commits with SaveChangesAsync
 * within the same call.
 */
using Microsoft.EntityFrameworkCore;
using SERP.Dictionary.Entities;
using SERP.Dictionary.Models;
using SERP.Framework.Common;
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace SERP.Dictionary.Business
{
public class BankRepository : IBankRepository
{
private readonly DictionaryDbContext _context;

public BankRepository(DictionaryDbContext context)
{
_context = context;
}

public Task<Bank> GetAsync(string code)
{
// Returns null when no bank has that code.
return _context.Banks.FirstOrDefaultAsync(b => b.Code == code);
}

public async Task<Pagination<Bank>> GetAllAsync(BankQueryModel query)
{
var banks = _context.Banks.AsQueryable();
if (!string.IsNullOrEmpty(query.CountryCode))
{
banks = banks.Where(b => b.CountryCode == query.CountryCode);
}

// Sort names a Bank field, case ignored; a leading '-' sorts descending.
var sort = string.IsNullOrEmpty(query.Sort) ? nameof(Bank.Code) : query.Sort;
// "-code" trims to "code" and matches Code. A name that Bank lacks makes GetProperty return null,
// so reading Name throws and the request fails.
var field = typeof(Bank).GetProperty(sort.TrimStart('-', '+'), BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance).Name;
banks = sort.StartsWith("-") ? banks.OrderByDescending(b => EF.Property<object>(b, field)) : banks.OrderBy(b => EF.Property<object>(b, field));

return new Pagination<Bank>
{
Items = await banks.Skip((query.CurrentPage - 1) * query.PageSize).Take(query.PageSize).ToListAsync(),
CurrentPage = query.CurrentPage,
PageSize = query.PageSize,
TotalCount = await banks.CountAsync()
};
}

/// <summary>
/// Inserts the bank when none has that code, else writes its values onto the stored one.
/// </summary>
public async Task<Bank> SaveAsync(string code, Bank bank, Guid? userId)
{
var stored = await GetAsync(code);
if (stored == null)
{
stored = bank;
stored.CreatedByUserId = userId;
stored.CreatedOnDate = DateTime.UtcNow;
_context.Banks.Add(stored);
}
else
{
// SetValues copies every property, so the stored id and creation audit are copied onto the
// incoming bank first to survive. Code is not kept, so a save can rename a bank.
bank.Id = stored.Id;
bank.CreatedByUserId = stored.CreatedByUserId;
bank.CreatedOnDate = stored.CreatedOnDate;
_context.Entry(stored).CurrentValues.SetValues(bank);
}

// These lines run on both the insert and the overwrite path.
stored.LastModifiedByUserId = userId;
stored.LastModifiedOnDate = DateTime.UtcNow;
await _context.SaveChangesAsync();
return stored;
}

public async Task<Bank> DeleteAsync(string code, Guid? userId)
{
var bank = await GetAsync(code);
// A code that is not found saves nothing and returns null.
if (bank != null)
{
_context.Banks.Remove(bank);
await _context.SaveChangesAsync();
}

return bank;
}
}
}
