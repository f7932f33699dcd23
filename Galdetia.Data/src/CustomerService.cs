/*
 * Reads customer accounts and their delivery addresses from the DataContext inherited from
 * BaseService and returns them as DTOs. Some methods map rows through the base Mapper's
 * configuration with ProjectTo. Others build the DTO by hand from a group-by key. GetCustomers
 * hands back an unexecuted query. The remaining methods run their query themselves and return
 * materialised lists or a flag. The methods share no state beyond the inherited context and
 * mapper, so they can be called in any order.
 */
namespace Galdetia.Data.Services
{
    using AutoMapper.QueryableExtensions;
    using Galdetia.Common.DTO;
    using Galdetia.Data.Models;
    using Microsoft.EntityFrameworkCore;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    /// <summary>
    /// CustomerService handles operation related to customer
    /// </summary>
    /// <seealso cref="Galdetia.Data.Services.BaseService" />
    public class CustomerService : BaseService
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomerService"/> class.
        /// </summary>
        /// <param name="serviceProvider">The service provider.</param>
        public CustomerService(System.IServiceProvider serviceProvider)
            : base(serviceProvider) { }

        #endregion

        #region GetCustomers

        /// <summary>
        /// Gets the customers.
        /// </summary>
        /// <returns>List of customers</returns>
        public IQueryable<CustomerDTO> GetCustomers()
        {
            // ProjectTo turns the mapper configuration into part of the query. The name filter and
            // sort therefore run in the database against the projected CustomerAccountName, so
            // that property must be mapped for the query to translate.
            IQueryable<CustomerDTO> listOfCustomers = this.DataContext.SLCustomerAccount.ProjectTo<CustomerDTO>(this.Mapper.ConfigurationProvider)
                                                                                        .Where(x => x.CustomerAccountName != string.Empty)
                                                                                        .OrderBy(x => x.CustomerAccountName);
            // Nothing has run yet; the query executes against the DataContext only when the caller
            // enumerates it, so the context must still be usable at that point.
            return listOfCustomers;
        }

        #endregion

        #region GetCustomersByNumber

        /// <summary>
        /// Get customer by account number
        /// </summary>
        /// <param name="accountNumber">Account Number</param>
        /// <returns>List of Customers</returns>
        public Task<List<CustomerDTO>> GetCustomersByNumber(string accountNumber)
        {
            // Filters on an exact account-number match. Grouping on every selected column, the ID
            // included, yields one result per distinct combination of these values, so fully
            // identical rows collapse into one.
            var customers =
              from sl in this.DataContext.SLCustomerAccount.Where(x => x.CustomerAccountNumber == accountNumber)
              group sl by new
              {
                  // This key list and the DTO initialiser below must stay in step; a field added
                  // to one has to be added to the other.
                  sl.SLCustomerAccountID,
                  sl.CustomerAccountNumber,
                  sl.CustomerAccountName,
                  sl.CustomerAccountShortName,
                  sl.AccountBalance,
                  sl.CreditLimit,
                  sl.AccountIsOnHold,
              } into g
              select new CustomerDTO
              {
                  // Values come straight from the group key with no aggregation; any CustomerDTO
                  // property not set here keeps its default value.
                  SLCustomerAccountID = g.Key.SLCustomerAccountID,
                  CustomerAccountNumber = g.Key.CustomerAccountNumber,
                  CustomerAccountName = g.Key.CustomerAccountName,
                  CustomerAccountShortName = g.Key.CustomerAccountShortName,
                  AccountBalance = g.Key.AccountBalance,
                  CreditLimit = g.Key.CreditLimit,
                  AccountIsOnHold = g.Key.AccountIsOnHold,
              };

            // Runs the query; no matching account gives an empty list rather than null.
            return customers.ToListAsync();
        }

        #endregion

        #region GetCustomersByName

        /// <summary>
        /// Get customer by partial name
        /// </summary>
        /// <param name="accountName">Account Name</param>
        /// <returns>List of Customers</returns>
        public Task<List<CustomerDTO>> GetCustomersByName(string accountName)
        {
            // The equality test is already covered by Contains, since a name contains itself, so
            // this is a substring match. For example, "Smi" matches "Smith Ltd".
            var customers =
              from sl in this.DataContext.SLCustomerAccount.Where(x => x.CustomerAccountName == accountName || x.CustomerAccountName.Contains(accountName))
              group sl by new
              {
                  // Same grouping key as GetCustomersByNumber, so an edit to one projection is not
                  // picked up by the other.
                  sl.SLCustomerAccountID,
                  sl.CustomerAccountNumber,
                  sl.CustomerAccountName,
                  sl.CustomerAccountShortName,
                  sl.AccountBalance,
                  sl.CreditLimit,
                  sl.AccountIsOnHold,
              } into g
              select new CustomerDTO
              {
                  // Hand-built projection, kept in step with the key above.
                  SLCustomerAccountID = g.Key.SLCustomerAccountID,
                  CustomerAccountNumber = g.Key.CustomerAccountNumber,
                  CustomerAccountName = g.Key.CustomerAccountName,
                  CustomerAccountShortName = g.Key.CustomerAccountShortName,
                  AccountBalance = g.Key.AccountBalance,
                  CreditLimit = g.Key.CreditLimit,
                  AccountIsOnHold = g.Key.AccountIsOnHold,
              };

            return customers.ToListAsync();
        }

        #endregion

        #region GetCustomerDeliveryAddresses
        /// <summary>
        /// Get delivery addresses matching search parameter
        /// </summary>
        /// <param name="customerId">Customer Identifier</param>
        /// <param name="searchPhrase">Search Phrase in delivery address</param>
        /// <returns>List of Delivery Addresses</returns>
        public Task<List<DeliveryAddressDTO>> GetCustomerDeliveryAddresses(long customerId, string searchPhrase)
        {
            // The first Where keeps addresses whose description, postal name, any of the four
            // address lines or post code contains searchPhrase. The second Where restricts them to
            // CustomerID, so both conditions must hold. For example, "Park" finds "1 Park Road" in
            // AddressLine1.
            var deliveryAddresses =
              from cd in this.DataContext.CustDeliveryAddress.Where(x => x.Description.Contains(searchPhrase) ||x.PostalName.Contains(searchPhrase) || x.AddressLine1.Contains(searchPhrase) || x.AddressLine2.Contains(searchPhrase)|| x.AddressLine3.Contains(searchPhrase)|| x.AddressLine4.Contains(searchPhrase)|| x.PostCode.Contains(searchPhrase)).Where(cd => cd.CustomerID == customerId)
              group cd by new
              {
                  // The customer ID is not part of the key, so the returned DTOs do not carry it.
                  cd.CustDeliveryAddressID,
                  cd.Description,
                  cd.PostalName,
                  cd.AddressLine1,
                  cd.AddressLine2,
                  cd.AddressLine3,
                  cd.AddressLine4,
                  cd.PostCode,
              } into g
              select new DeliveryAddressDTO
              {
                  // Note the DTO property is spelled CustDeliveryAddressId while the entity uses
                  // CustDeliveryAddressID.
                  CustDeliveryAddressId = g.Key.CustDeliveryAddressID,
                  Description = g.Key.Description,
                  PostalName = g.Key.PostalName,
                  AddressLine1 = g.Key.AddressLine1,
                  AddressLine2 = g.Key.AddressLine2,
                  AddressLine3 = g.Key.AddressLine3,
                  AddressLine4 = g.Key.AddressLine4,
                  PostCode = g.Key.PostCode,
              };

            // Executes the query and returns an empty list when nothing matches.
            return deliveryAddresses.ToListAsync();
        }
        #endregion

        #region CheckCustomerOnHold

        /// <summary>
        /// Check customer on hold
        /// </summary>
        /// <param name="customerID">customerID</param>
        /// <returns>True if the customer account is on hold</returns>
        public async Task<bool> CheckCustomerOnHold(long customerID)
        {
            // Loads every row with this ID, projected through the mapper, into memory; the first
            // one is picked afterwards.
            var c = await this.DataContext.SLCustomerAccount.Where(c => c.SLCustomerAccountID == customerID)
                .ProjectTo<CustomerDTO>(this.Mapper.ConfigurationProvider).ToListAsync();
            // When no account has the ID, FirstOrDefault yields null and the method returns false.
            // An unknown customer is therefore reported as not on hold.
            return c?.FirstOrDefault()?.AccountIsOnHold ?? false;
        }

        #endregion

        #region GetCustomersList
        /// <summary>
        /// Gets the Customer list
        /// </summary>
        /// <returns>List of Customers</returns>
        public Task<List<CustomerDTO>> GetCustomersList()
        {
            // Unlike GetCustomers, this keeps accounts with empty names and executes immediately,
            // sorting by name in the database.
            return this.DataContext.SLCustomerAccount.ProjectTo<CustomerDTO>(this.Mapper.ConfigurationProvider)
                                                                                        .OrderBy(x => x.CustomerAccountName)
                                                                                        .ToListAsync();
        }
        #endregion
    }
}
