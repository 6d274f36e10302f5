/*
 * Declares the bank store that BankRepository implements. The single-bank operations are keyed by
 * code, and the writing ones also take the acting user's id.
 */
using SERP.Dictionary.Entities;
using SERP.Dictionary.Models;
using SERP.Framework.Common;
using System;
using System.Threading.Tasks;

namespace SERP.Dictionary.Business
{
public interface IBankRepository
{
Task<Bank> GetAsync(string code);

Task<Pagination<Bank>> GetAllAsync(BankQueryModel query);

Task<Bank> SaveAsync(string code, Bank bank, Guid? userId);

Task<Bank> DeleteAsync(string code, Guid? userId);
}
}
