/*
 * Checks the data-annotation validation of SqlInstance: a complete instance passes, and emptying
 * one required field or mismatching the confirmation gives exactly one error.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using BRARENEX.Web.Models.ServerRoles;
using Xunit;

namespace BrarenexParts.Tests
{
    public class ServerRoleModelTests
    {
        private static List<ValidationResult> Validate(object model)
        {
            var results = new List<ValidationResult>();
            // With validateAllProperties true, every attribute is checked and not only Required;
            // errors are collected in results instead of thrown.
            Validator.TryValidateObject(model, new ValidationContext(model, null, null), results, true);
            return results;
        }

        private static SqlInstance Complete()
        {
            return new SqlInstance
            {
                ServerName = "sql01", IpAddress = "127.0.0.1", Port = "1433", AdminName = "sa",
                SqlAdminPassword = "p<w>", SqlConfirmPassword = "p<w>", DatabasePath = @"D:\Data"
            };
        }

        [Fact]
        public void MissingRequiredFieldIsReported()
        {
            Assert.Empty(Validate(Complete()));

            var model = Complete();
            // Required rejects an empty string as it rejects null, unless empty strings are
            // allowed.
            model.DatabasePath = "";
            var result = Assert.Single(Validate(model));
            Assert.Equal(new[] { "DatabasePath" }, result.MemberNames);
        }

        [Fact]
        public void ConfirmationMustEqualPassword()
        {
            var model = Complete();
            model.SqlConfirmPassword = "other";
            var result = Assert.Single(Validate(model));
            // The comparison error must name the password property in its message.
            Assert.Contains("SqlAdminPassword", result.ErrorMessage);
        }
    }
}
