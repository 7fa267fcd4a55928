/*
 * Line URIs to assign; the list starts empty rather than null.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Data
{
    public class AssignLineUriListDto
    {
        public List<AssignLineUriDto> LineUris { get; set; } = new List<AssignLineUriDto>();
    }
}
