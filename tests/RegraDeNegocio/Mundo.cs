using System;
using System.Linq;
using ERP.API.Dominio;
using ERP.API.Dominio.Entidades.Pessoas;
using ERP.API.Dominio.Entidades.Sistema;
using ERP.API.Framework.Repositorio;
using Testes.ERPFramework;

namespace Testes.RegraDeNegocio
{
    /// <summary>
    /// Cadastro base das regras de negócio no banco erp_testes, criado uma vez por processo:
    /// empresa e filial (SP) com suas configurações, usuário, cliente (RJ), fornecedor e produto.
    /// </summary>
    public static class Mundo
    {
        public static IRepositorio<IEntidade> Rep => RepositorioFactory<IEntidade>.CriarRepositorio();
        public static EMP_Empresa Empresa;
        public static FIL_Filial Filial;
        public static SIS_Usuario Usuario;
        public static PES_Pessoa Cliente, Fornecedor;
        public static PES_Cidade Campinas, Niteroi;

        public static void Preparar()
        {
            lock (typeof(Mundo))
            {
                BancoErp.Preparar();
                if (Filial != null) return;
                var rep = Rep;
                var pais = rep.Salva(new PES_Pais { Nome = "Brasil", Id_Ibge = "1058" });
                Campinas = rep.Salva(new PES_Cidade { Nome = "Campinas", Id_Ibge = "3509502", Uf = rep.Salva(new PES_Uf { Uf = "SP", Nome = "São Paulo", Id_Ibge = "35", Pais = pais }) });
                Niteroi = rep.Salva(new PES_Cidade { Nome = "Niterói", Id_Ibge = "3303302", Uf = rep.Salva(new PES_Uf { Uf = "RJ", Nome = "Rio de Janeiro", Id_Ibge = "33", Pais = pais }) });
                Empresa = rep.Salva(new EMP_Empresa { Nome = "Empresa RN" });
                Filial = Salva(new FIL_Filial { Codigo_Filial = 1, Razao_Social = "RN Comércio Ltda", Nome_Fantasia = "Loja RN", Apelido = "RN", Cnpj = "11222333000181", Cidade = Campinas, Empresa = Empresa });
                Usuario = Salva(new SIS_Usuario { Login = "rn", Nome = "Usuário RN", Ativo = true, Filial_Trabalho = Filial, Perfil_Usuario = rep.Salva(new SIS_Perfil_Usuario { Nome = "Caixa" }) });
                Fornecedor = Pessoa("Fornecedor RN", Campinas);
                Cliente = Pessoa("Cliente RN", Niteroi);
            }
        }

        /// <summary>Grava a entidade com "" nos textos nulos (colunas not null dos mapas)</summary>
        public static T Salva<T>(T entidade)
        {
            foreach (var p in typeof(T).GetProperties().Where(x => x.PropertyType == typeof(string) && x.CanWrite && x.GetValue(entidade) == null))
                p.SetValue(entidade, "");
            return Rep.Salva(entidade);
        }

        public static PES_Pessoa Pessoa(string nome, PES_Cidade cidade)
        {
            return Salva(new PES_Pessoa { Nome = nome, Data_Hora_Cadastro = DateTime.Now, Flag_Cliente = true, Usuario_Cadastro = Usuario, Cidade = cidade, Id_Potencial = 1 });
        }
    }
}
