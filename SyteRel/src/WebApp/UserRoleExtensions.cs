using System;
using PelraRio.Grpc.Common.Model.V1;

namespace SyteRel.WebApp
{
    public static class UserRoleExtensions
    {
        // The role a plant is stored with (the cloud's UserPlant.UserRole text) as the gRPC enum.
        public static UserRole ToGrpcUserRole(this string role)
            => Enum.TryParse<UserRole>(role, true, out var userRole) ? userRole : UserRole.Unknown;
    }
}
