/*
 * Groups a policy's info with its transactions and, on each read, derives a merged error list, the
 * distinct marketing agreement names and an overall severity. The severity comes from Errors first
 * and from the transactions' own levels second. Equality and hashing use the transactions,
 * PolicyInfo, that severity and Id. Clone copies each transaction while sharing PolicyInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BridaVan.DTO.Models;
using BridaVan.DTO.Models.Transactions;
using MoreLinq;
using System.Text.Json.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace BridaVan.DTO
{
    public class ProducerCommission : ICloneable, IEquatable<ProducerCommission>
    {
        public ProducerCommission()
        {
        }

        [JsonPropertyName("id")]
        [JsonProperty(PropertyName = "id")]
        public Guid Id { get; set; }

        public PolicyInfo PolicyInfo { get; set; }

        public List<PolicyTransaction> PolicyTransactions { get; set; }

        public bool HasPolicyTransactionOverflow { get; set; }

        /// <summary>
        /// Rebuilt on every access. PolicyInfo errors come first, and transactions with null Errors
        /// add nothing. For example, one PolicyInfo error plus transactions holding two errors and
        /// null Errors give three. When PolicyTransactions is null, PolicyInfo's list is returned
        /// as obtained, not rebuilt.
        /// </summary>
        public List<Error> Errors
        {
            get
            {
                var policyInfoErrors = PolicyInfo?.Errors;

                // This is null only when PolicyTransactions is null. An empty transaction list
                // yields an empty list, which then takes the combined path below.
                var transactionErrors = PolicyTransactions?.SelectMany(x => x.Errors ?? new List<Error>()).ToList();

                if (policyInfoErrors == null && transactionErrors == null)
                {
                    return new List<Error>();
                }

                if (policyInfoErrors != null && transactionErrors == null)
                {
                    return policyInfoErrors;
                }

                if (policyInfoErrors == null && transactionErrors != null)
                {
                    return transactionErrors;
                }

                return policyInfoErrors?.Concat(transactionErrors).ToList();
            }
        }

        public string Notes { get; set; }

        /// <summary>
        /// Null when PolicyTransactions is null. Otherwise it skips null transactions and null name
        /// lists, flattens the rest and drops duplicate names.
        /// </summary>
        public List<string> MarketingAgreementFriendlyNames =>
            PolicyTransactions?.Where(pt => pt?.AppliedMarketingAgreementsFriendlyName != null)
                .SelectMany(pt => pt.AppliedMarketingAgreementsFriendlyName).Distinct().ToList();


        /// <summary>
        /// Serialized by enum name rather than number under both System.Text.Json and
        /// Newtonsoft.Json.
        /// </summary>
        [System.Text.Json.Serialization.JsonConverter(typeof(JsonStringEnumConverter))]
        [Newtonsoft.Json.JsonConverter( typeof(StringEnumConverter))]
        public SeverityLevel SeverityLevel
        {
            // Only Error, Warning and Info count, highest first. Any such entry in Errors decides
            // the result before transactions are looked at. So an Errors list holding just an Info
            // entry returns Info, even if a transaction's own level is Error.
            get
            {
                if (Errors != null)
                {
                    if (Errors.Where(x => x.SeverityLevel == SeverityLevel.Error).ToList().Count > 0)
                    {
                        return SeverityLevel.Error;
                    }

                    if (Errors.Where(x => x.SeverityLevel == SeverityLevel.Warning).ToList().Count > 0)
                    {
                        return SeverityLevel.Warning;
                    }

                    if (Errors.Where(x => x.SeverityLevel == SeverityLevel.Info).ToList().Count > 0)
                    {
                        return SeverityLevel.Info;
                    }
                }

                if (PolicyTransactions != null)
                {
                    if (PolicyTransactions.Where(x => x.SeverityLevel == SeverityLevel.Error).ToList().Count > 0)
                    {
                        return SeverityLevel.Error;
                    }

                    if (PolicyTransactions.Where(x => x.SeverityLevel == SeverityLevel.Warning).ToList().Count > 0)
                    {
                        return SeverityLevel.Warning;
                    }

                    if (PolicyTransactions.Where(x => x.SeverityLevel == SeverityLevel.Info).ToList().Count > 0)
                    {
                        return SeverityLevel.Info;
                    }
                }

                return SeverityLevel.None;
            }
        }

        public bool Equals(ProducerCommission other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Transactions must match pairwise in order, with two null lists counting as equal.
            // PolicyInfo goes through the static object.Equals, which handles nulls before calling
            // its Equals. Notes and HasPolicyTransactionOverflow play no part.
            if (PolicyTransactions == null && other.PolicyTransactions == null || PolicyTransactions != null && other.PolicyTransactions != null && PolicyTransactions.SequenceEqual(other.PolicyTransactions))
            {
                if (Equals(PolicyInfo, other.PolicyInfo))
                {
                    if (SeverityLevel == other.SeverityLevel)
                    {
                        return Id == other.Id;
                    }
                }
            }

            return false;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            if (obj.GetType() != this.GetType())
                return false;

            return this.Equals((ProducerCommission) obj);
        }

        public static bool operator ==(ProducerCommission obj1, ProducerCommission obj2)
        {
            // Calling the static object.Equals instead of == avoids recursing into this operator,
            // and it returns true for two nulls.
            return Equals(obj1, obj2);
        }

        public static bool operator !=(ProducerCommission obj1, ProducerCommission obj2)
        {
            return !Equals(obj1, obj2);
        }

        /// <summary>
        /// Mixes only values that Equals also checks, with the transaction count standing in for
        /// the list. Changing these while the object is a dictionary or set key changes its hash.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = PolicyTransactions != null ? PolicyTransactions.Count : 0;
                hashCode = (hashCode * 397) ^ Id.GetHashCode();
                hashCode = (hashCode * 397) ^ (PolicyInfo != null ? PolicyInfo.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (int) SeverityLevel;
                return hashCode;
            }
        }

        /// <summary>
        /// PolicyTransactions are cloned one by one, but PolicyInfo is assigned as is, so the copy
        /// and the original share it. Errors and SeverityLevel then follow from these.
        /// </summary>
        public object Clone()
        {
            return new ProducerCommission
            {
                Id = this.Id,
                PolicyInfo = this.PolicyInfo,
                PolicyTransactions = this.PolicyTransactions?.Select(pt => pt.Clone() as PolicyTransaction).ToList(),
                Notes = this.Notes,
                HasPolicyTransactionOverflow = this.HasPolicyTransactionOverflow
            };
        }
    }
}
