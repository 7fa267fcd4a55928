/*
 * Liveness endpoint: GET ping answers 204 No Content with no body, so callers can check that the
 * web server responds.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace CertifiedVersionEngine.Controllers
{
    public class PingController : Controller
    {
        [HttpGet]
        [Route("ping")]
        public IActionResult Ping()
        {
            return new NoContentResult();
        }
    }
}
