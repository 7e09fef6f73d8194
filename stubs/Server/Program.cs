// The warehouse web API stand-in: serves on 127.0.0.1:44290 unless --urls says otherwise.
WarehouseApi.Api.Build(args).Run();
