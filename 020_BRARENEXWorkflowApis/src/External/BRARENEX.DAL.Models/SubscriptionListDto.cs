/*
 * Wraps a list of subscriptions that starts empty, not null.
 */
using System.Collections.Generic;

namespace BRARENEX.DAL.Models
{
    public class SubscriptionListDto
    {
        public List<SubscriptionDto> Subscriptions { get; set; } = new List<SubscriptionDto>();
    }
}
