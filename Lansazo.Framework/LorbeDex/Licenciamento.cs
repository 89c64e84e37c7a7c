namespace LorbeDex
{
    using System;
    using System.Collections;
    using System.Data;
    using System.IO;
    using System.Text;
    using System.Xml;
    using TorreZa;
    using Lansazo.Framework.Criptografia;
    using EnumHelper = ERP.API.Framework.Util.EnumHelper;

    /// <summary>
    /// Classe de apoio para controles de licenciamento.
    /// </summary>
    public static class Licenciamento
    {
        #region Declarations

        /// <summary>
        /// Each application element holds TotalChaves (41) K elements. ChavesControle (7)
        /// consecutive ones, starting at a random position, carry the activation data. The last K
        /// stores that position.
        /// </summary>
        const int
            ChavesControle = 7,
            TotalChaves = 41;

        /// <summary>
        /// One generator shared by every call. Its seed is a millisecond value from 0 to 999.
        /// </summary>
        static Random Rand = new Random(DateTime.Now.Millisecond);

        #endregion

        #region Enums

        /// <summary>
        /// Enum contendo os aplicativos usados pelo UNI4Security.
        /// </summary>
        public enum Aplicativo : short
        {
            /// <summary>
            /// Módulo administrativo do UNI4IS.
            /// </summary>
            [System.ComponentModel.Description("P001-HIPADM")]
            ModuloAdministrativo = 0,
            /// <summary>
            /// Módulo Frente de Caixa do UNI4IS.
            /// </summary>
            [System.ComponentModel.Description("P002-HIPPDV")]
            ModuloFrenteCaixa = 1,
            /// <summary>
            /// Módulo SPED Fiscal do UNI4IS.
            /// </summary>
            [System.ComponentModel.Description("P003-HIPSPEDFIS")]
            ModuloSpedFiscal = 2,
            /// <summary>
            /// Módulo Administrativo LightDo UNI4IS.
            /// </summary>
            [System.ComponentModel.Description("P004-HIPADMLITE")]
            ModuloAdministrativoLight = 3
        }

        /// <summary>
        /// Numbered from 1, unlike Aplicativo, which starts at 0.
        /// </summary>
        public enum AplicativoPortalParceiro : short
        {
            [System.ComponentModel.Description("Moderniza Loja")]
            Administrativo = 1,
            [System.ComponentModel.Description("Moderniza PDV")]
            FrenteCaixa = 2,
            [System.ComponentModel.Description("Módulo SPED Fiscal")]
            ModuloSpedFiscal = 3,
            [System.ComponentModel.Description("Moderniza Light")]
            AdministrativoLight = 4,
            [System.ComponentModel.Description("Food")]
            Food = 5,
            [System.ComponentModel.Description("Beauty")]
            Beauty = 6,
            [System.ComponentModel.Description("E-commerce")]
            Ecommerce = 7,
            [System.ComponentModel.Description("Logística")]
            Logistica = 8,
            [System.ComponentModel.Description("Multiloja")]
            Multiloja = 9,
            [System.ComponentModel.Description("Venda Flex")]
            VendaFlex = 10,
            [System.ComponentModel.Description("Força de Vendas")]
            ForcaVendas = 11,
        }

        /// <summary>
        /// Tipo de licença de utilização do aplicativo.
        /// </summary>
        public enum TipoLicenca : short
        {
            Demonstracao = 1,
            Full = 2,
            DemostracaoRecursos = 3,
            Light = 4
        }

        /// <summary>
        /// Versões de produto UNI4IS.
        /// </summary>
        public enum VersaoProduto : short
        {
            /// <summary>
            /// These numbers are written as text into the structure and embedded in the keys.
            /// Renumbering invalidates keys already issued.
            /// </summary>
            Lansazo = 1001,
            LansazoPdv = 1002,
            ModuloSpedFiscal = 1003,
            LansazoLight = 1004
        }

        #endregion

        #region Methods

        /// <summary>
        /// Retorna o caminho para o arquivo que armazena a estrutura de ativação do aplicativo.
        /// </summary>
        /// <returns>Caminho para o arquivo da estrutura de ativação.</returns>
        public static string RetornarCaminhoArquivoInterno()
        {
			return String.Format("{0}\\Internal.uni", AppDomain.CurrentDomain.BaseDirectory);
        }

       

        /// <summary>
        /// Creates the file when it is missing, then requires all of these: root "internal"; an
        /// element named by the application's Description; a check hash matching the rest; 41 K
        /// elements; and a last K that decrypts to a number no greater than 34. Any exception is
        /// logged and gives false.
        /// </summary>
        public static bool ValidarEstruturaAtivacao(Aplicativo aplicativo)
        {
            StreamReader f = null;
            try
            {
                string caminho = RetornarCaminhoArquivoInterno();

                if ( !File.Exists (caminho) )
                {
                    // A fresh file uses the current tick count as the client differentiator.
                    GerarEstruturaAtivacao(aplicativo, DateTime.Now.Ticks.ToString());
                }

                f = new StreamReader(caminho);
                XmlDocument xd = new XmlDocument();
                xd.XmlResolver = null;
                xd.LoadXml(f.ReadToEnd());
                f.Close();

                if ( xd.DocumentElement.Name != "internal" )
                    return false;

                // The element name is the enum's Description, so changing a Description orphans
                // existing files.
                if ( xd.DocumentElement [EnumHelper.RetornaDescricaoEnum(aplicativo)] == null )
                    return false;

                XmlElement aplicativoInterno = xd.DocumentElement [EnumHelper.RetornaDescricaoEnum(aplicativo)];

                // valida o hash md5
                if ( aplicativoInterno ["check"] == null )
                    return false;
                // The check element must be removed before hashing, because it was appended after
                // the hash was taken during generation. Only this in-memory copy changes, not the
                // file.
                string hashLeitura = aplicativoInterno ["check"].InnerText;
                aplicativoInterno.RemoveChild(aplicativoInterno ["check"]);

                if ( CriptografiaHelper.GeraHashMD5(aplicativoInterno.InnerXml) != hashLeitura )
                    return false;

                // valida a quantidade de chaves
                if ( aplicativoInterno.GetElementsByTagName("K").Count != TotalChaves )
                    return false;

                // valida a chave de controle
                int chaveControle;
                if ( !int.TryParse(CriptografiaHelper.DecryptoV(aplicativoInterno.GetElementsByTagName("K") [TotalChaves - 1].InnerText), out chaveControle) )
                    return false;

                // The start position must leave room for the seven data keys, so the bound is 41 -
                // 7 = 34.
                if ( chaveControle > TotalChaves - ChavesControle )
                    return false;

                return true;
            }
            catch(Exception erro)
            {
                FileLogPelvotia.GravarLog(erro, "Erro: ValidarEstruturaAtivacao");
                return false;
            }
            finally
            {
                if (f != null)
                    f.Close();
            }
        }

        /// <summary>
        /// Returns "n-WORD" with n from 1 to 10^nivel - 2; at level 4 that is 1 to 9998, because
        /// the upper bound of Next is exclusive. Example: n = 203 gives "203-CCCBB".
        /// </summary>
        private static string GerarPalavraMagicaRandomica(int nivelComplexidade)
        {
            int n = Rand.Next(1, (int) (Math.Pow(10, nivelComplexidade) - 1));
            return String.Format("{0}-{1}", n, GerarPalavraMagica(n));
        }

        /// <summary>
        /// Each decimal digit d, least significant first, adds d copies of the character with code
        /// d + 64 (1 gives 'A', 9 gives 'I'). Zeros add nothing.
        /// </summary>
        private static string GerarPalavraMagica(int numeroMagico)
        {
            System.Text.StringBuilder stb = new System.Text.StringBuilder();
            do
            {
                int i = numeroMagico % 10;
                numeroMagico = numeroMagico / 10;
                for (int z = 0; z < i; z++)
                    stb.Append((char)(i + 64));
            } while (numeroMagico != 0);

            return stb.ToString();
        }

        /// <summary>
        /// Responsável por gerar arquivo Internal.uni com estrutura de ativação
        /// o aplicativo.
        /// </summary>
        /// <param name="aplicativo">Aplicativo que utilizará a estrutura de ativação.</param>
        /// <param name="diferencialCliente">Valor que torna o arquivo da estrutura de ativação único.</param>
        public static void GerarEstruturaAtivacao(Aplicativo aplicativo, string diferencialCliente)
        {
            // Builds this application's element in Internal.uni. Elements of other applications in
            // a readable file are kept. Errors are only logged, so callers notice them only when
            // reading fails.
            try
            {
                FileLogPelvotia.GravarLog(diferencialCliente);

                XmlDocument xd = new XmlDocument();
                xd.XmlResolver = null;
                XmlElement xeInternal;
                XmlElement xeAplicativo, xeChave;

                ///
                /// Cria e abre o arquivo interno ou o retorna caso ele já exista
                ///
                xeInternal = xeAplicativo = xd.CreateElement("internal");
                // If Internal.uni cannot be read, the new "internal" element created above becomes
                // the root.
                StreamReader srReadAplicativo = null;
                string pathInternalUni = RetornarCaminhoArquivoInterno();
                try
                {
                    srReadAplicativo = new StreamReader(pathInternalUni);
                    xd.LoadXml(srReadAplicativo.ReadToEnd());
                    if ( xd.GetElementsByTagName("internal").Count == 1 )
                    {
                        xeInternal = ( XmlElement ) xd.GetElementsByTagName("internal") [0];
                    }
                }
                catch{}
                finally
                {
                    if (srReadAplicativo != null)
                        srReadAplicativo.Close();
                }
                

                ///
                /// Cria o elemento referente ao aplicativo 
                ///
                if ( xd.GetElementsByTagName(EnumHelper.RetornaDescricaoEnum(aplicativo)).Count > 0 )
                    xd.DocumentElement.RemoveChild(xd.GetElementsByTagName(EnumHelper.RetornaDescricaoEnum(aplicativo)) [0]);
                // A previous element of this application was just removed, so regenerating
                // discards any installed key and expiration.
                xeAplicativo = xd.CreateElement(EnumHelper.RetornaDescricaoEnum(aplicativo));

                // Rand.Next(1, 34) gives 1 to 33: the 1-based position of the first of the seven
                // data keys.
                int nPontoControle = Rand.Next(1, TotalChaves - ChavesControle);
                // A six-digit value from 100000 to 999998.
                int nDiferencialInstalacao = Rand.Next(100000, 999999);

                TorreZa.GetComputerId getIdEquipamento = new TorreZa.GetComputerId();

                string idEquipamento = getIdEquipamento.GetId();

                FileLogPelvotia.GravarLog("Id : " + idEquipamento);

                // The hash binds the description, the install differentiator, the client
                // differentiator and the computer id, in this order. ValidarLicenca recomputes it
                // in the same order.
                string hashAtivacao = CriptografiaHelper.GeraHashMD5(String.Format("{0}{1}{2}{3}", EnumHelper.RetornaDescricaoEnum(aplicativo), nDiferencialInstalacao, diferencialCliente, idEquipamento));

                ///
                /// Insere dados no arquivo
                ///
                for ( int i = 1; i <= TotalChaves - 1; i++ )
                {
                    // At nPontoControle the seven data keys are written in a fixed order, and
                    // readers rely on that order: install differentiator, product code, client
                    // differentiator, activation hash, authorization slot, expiration, version
                    // slot. Example: position 5 gives filler at 1-4, data at 5-11 and filler at
                    // 12-40.
                    if ( i == nPontoControle )
                    {
                        xeChave = xd.CreateElement("K");
                        xeChave.InnerText = CriptografiaHelper.CryptoV(nDiferencialInstalacao.ToString());
                        xeAplicativo.AppendChild(xeChave);

                        xeChave = xd.CreateElement("K");
                        xeChave.InnerText = CriptografiaHelper.CryptoV(EnumHelper.RetornaDescricaoEnum(aplicativo));
                        xeAplicativo.AppendChild(xeChave);

                        xeChave = xd.CreateElement("K");
                        xeChave.InnerText = CriptografiaHelper.CryptoV(diferencialCliente);
                        xeAplicativo.AppendChild(xeChave);

                        xeChave = xd.CreateElement("K");
                        xeChave.InnerText = CriptografiaHelper.CryptoV(hashAtivacao);
                        xeAplicativo.AppendChild(xeChave);

                        // Random word in the authorization slot. AutorizarLicenca overwrites it,
                        // and RetornaChaveAutorizacao returns this word until then.
                        xeChave = xd.CreateElement("K");
                        xeChave.InnerText = CriptografiaHelper.CryptoV(GerarPalavraMagicaRandomica(4));
                        xeAplicativo.AppendChild(xeChave);

                        xeChave = xd.CreateElement("K");
                        // The expiration starts as the day before generation.
                        xeChave.InnerText = CriptografiaHelper.CryptoV(DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"));
                        xeAplicativo.AppendChild(xeChave);

                        // Random word in the version slot. It does not parse as a number until
                        // AutorizarLicenca writes a version.
                        xeChave = xd.CreateElement("K");
                        xeChave.InnerText = CriptografiaHelper.CryptoV(GerarPalavraMagicaRandomica(4));
                        xeAplicativo.AppendChild(xeChave);

                        // Skips six more positions so that, with the seven appended, the loop
                        // still writes 40 keys.
                        i += ( ChavesControle - 1 );
                        continue;
                    }

                    xeChave = xd.CreateElement("K");
                    xeChave.InnerText = CriptografiaHelper.CryptoV(GerarPalavraMagicaRandomica(4));
                    xeAplicativo.AppendChild(xeChave);
                }
                // Key 41 holds the start position. It must be last, because readers take index
                // TotalChaves - 1.
                xeChave = xd.CreateElement("K");
                xeChave.InnerText = CriptografiaHelper.CryptoV(nPontoControle.ToString());
                xeAplicativo.AppendChild(xeChave);

                ///
                /// Cria uma assinatura para o conteúdo do elemento Aplicativo
                /// 
                xeChave = xd.CreateElement("check");
                // The hash covers only the K elements. check is appended afterwards, and the
                // validator removes it before hashing.
                xeChave.InnerText = CriptografiaHelper.GeraHashMD5(xeAplicativo.InnerXml);
                xeAplicativo.AppendChild(xeChave);

                ///
                /// Cria dados iam=niciais do arquivo interno
                ///
                xeInternal.AppendChild(xeAplicativo);

                xd.AppendChild(xeInternal);

                // Overwrites Internal.uni.
                xd.Save(pathInternalUni);
            }
            catch(Exception erro)
            {
                FileLogPelvotia.GravarLog(erro.Message);
                FileLogPelvotia.GravarLog(erro.StackTrace);
            }
        }

        /// <summary>
        /// Retorna a chave de autorização para o aplicativo.
        /// Caso o parâmetro seja vazio ou nulo o retorno será vazio.
        /// </summary>
        /// <param name="aplicativo">Aplicativo para o qual deseja-se obter a chave de autorização.</param>
        /// <returns>Retorna a chave de autorização se houver dados do aplicativo no arquivo internal.uni.</returns>
        public static string RetornaChaveAutorizacao(Aplicativo aplicativo)
        {
            DataTable dtDados = CarregarDadosAtivacao(aplicativo);
            // Empty when the structure does not validate.
            if ( dtDados.Rows.Count > 0 )
            {
                return dtDados.Rows [0] ["chave_autorizacao"].ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Carrega os dados da estrutura de ativação do aplicativo informado.
        /// </summary>
        /// <param name="aplicativo">Aplicativo para o qual deseja-se carregar os dados da estrutura de ativação.</param>
        /// <returns>DataTable com os dados da estrutura de ativação do aplicativo.</returns>
        private static DataTable CarregarDadosAtivacao(Aplicativo aplicativo)
        {
            DataTable dtRetorno = new DataTable();
            dtRetorno.Columns.Add("diferencial_instalacao", typeof(int));
            dtRetorno.Columns.Add("codigo_produto", typeof(string));
            dtRetorno.Columns.Add("diferencial_cliente", typeof(string));
            dtRetorno.Columns.Add("hash_ativacao", typeof(string));
            dtRetorno.Columns.Add("chave_autorizacao", typeof(string));
            dtRetorno.Columns.Add("data_expiracao", typeof(DateTime));
            dtRetorno.Columns.Add("versao_produto", typeof(string));

            try
            {
                ///
                /// Valida interno
                ///
				bool val = ValidarEstruturaAtivacao(aplicativo);
                if (val)
                {
                    StreamReader sr = new StreamReader(String.Format("{0}\\Internal.uni", AppDomain.CurrentDomain.BaseDirectory));
                    XmlDocument xd = new XmlDocument();
                    xd.XmlResolver = null;
                    xd.LoadXml(sr.ReadToEnd());
                    sr.Close();

                    if (xd.DocumentElement[EnumHelper.RetornaDescricaoEnum(aplicativo)] != null)
                    {
                        XmlNodeList xn = xd.DocumentElement[EnumHelper.RetornaDescricaoEnum(aplicativo)].GetElementsByTagName("K");

                        int chaveControle;
                        if (int.TryParse(CriptografiaHelper.DecryptoV(xn[TotalChaves - 1].InnerText), out chaveControle))
                        {
                            DataRow dtRow = dtRetorno.NewRow();
                            // Reads the seven data keys at zero-based indexes position - 1 to
                            // position + 5, matching the order GerarEstruturaAtivacao writes.
                            dtRow["diferencial_instalacao"] = int.Parse(CriptografiaHelper.DecryptoV(xn[chaveControle - 1].InnerText));
                            dtRow["codigo_produto"] = CriptografiaHelper.DecryptoV(xn[chaveControle].InnerText);
                            dtRow["diferencial_cliente"] = CriptografiaHelper.DecryptoV(xn[chaveControle + 1].InnerText);
                            dtRow["hash_ativacao"] = CriptografiaHelper.DecryptoV(xn[chaveControle + 2].InnerText);
                            dtRow["chave_autorizacao"] = CriptografiaHelper.DecryptoV(xn[chaveControle + 3].InnerText);
                            dtRow["data_expiracao"] = DateTime.Parse(CriptografiaHelper.DecryptoV(xn[chaveControle + 4].InnerText));
                            dtRow["versao_produto"] = CriptografiaHelper.DecryptoV(xn[chaveControle + 5].InnerText);
                            dtRetorno.Rows.Add(dtRow);
                        }
                    }
                }
            }
            catch{}

            return dtRetorno;
        }

        /// <summary>
        /// Gera a chave de solicitação do aplicativo.
        /// </summary>
        /// <param name="aplicativo">Aplicativo para o qual deseja-se gerar a chave de solicitação.</param>
        /// <returns>Chave de solicitação (string vazia caso o aplicativo não exista na estrutura de ativação).</returns>
        public static string GerarChaveSolicitacao(Aplicativo aplicativo)
        {
            // The request key is always four groups of four characters joined by hyphens, 19
            // characters in all.
            DataTable dtDados = CarregarDadosAtivacao(aplicativo);
            if ( dtDados.Rows.Count == 1 )
            {
                return GerarChave(dtDados.Rows [0] ["hash_ativacao"].ToString(), 4, 4);
            }
            return "";
        }

        /// <summary>
        /// Transforma uma string em uma chave de grupos de caracteres separados por hífen.
        /// ATENÇÃO: A string base precisa ser MD5 para garantir o funcionamento ideal do algoritmo.
        /// </summary>
        /// <param name="stringBase">String base que será utilizada para gerar a chave. ATENÇÃO: É necessário que seja uma string MD5.</param>
        /// <param name="quantidadeGrupos">Quantidade de grupos que irão compor a chave. Valor mínimo 1.</param>
        /// <param name="caracteresPorGrupo">Quantidade de caracteres por grupo.</param>
        /// <returns>Chave gerada a partir da string base.</returns>
        public static string GerarChave(string stringBase, short quantidadeGrupos, short caracteresPorGrupo)
        {
            // Every subgroup must hold at least one character, so the base string needs at least
            // quantidadeGrupos * caracteresPorGrupo characters.
            if (quantidadeGrupos <= 0 || caracteresPorGrupo <= 0)
                throw new Exception("A quantidade de grupos e o tamanho dos grupos deve ser positivo.");

            if (stringBase.Length < ( quantidadeGrupos * caracteresPorGrupo ))
                throw new Exception("A string base não é compatível com os parâmetros para geração da chave de autorização.");


            // 36 symbols. The index is taken modulo 36, so the key uses only these characters.
            string modelo = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            StringBuilder stbRetorno = new StringBuilder();

            short tamanhoGrupo = ( short ) ( stringBase.Length / quantidadeGrupos );
            // The first resto groups get one extra character. For example, 34 characters in 5
            // groups gives four groups of 7 and one of 6.
            short resto = ( short ) ( stringBase.Length % quantidadeGrupos );

            short pos2 = -1;
            for ( short i = 1; i <= quantidadeGrupos; i++ )
            {
                short resposta = ( short ) ( tamanhoGrupo + ( i <= resto ? 1 : 0 ) );

                short a = ( short ) ( pos2 + 1 ); // primeira posição
                pos2 = ( short ) ( a + resposta - 1 ); // última posição

                string grupoHash = stringBase.Substring(a, resposta);
                short tamanhoSubGrupo = ( short ) ( grupoHash.Length / caracteresPorGrupo );
                // Each group is split into caracteresPorGrupo subgroups by the same rule, one
                // output character per subgroup.
                short resto2 = ( short ) ( grupoHash.Length % caracteresPorGrupo );

                short pos = -1;
                for ( short j = 1; j <= caracteresPorGrupo; j++ )
                {
                    short r = ( short ) ( tamanhoSubGrupo + ( j <= resto2 ? 1 : 0 ) );

                    short d = ( short ) ( pos + 1 ); // primeira posição
                    pos = ( short ) ( d + r - 1 ); // última posição
                    string subGrupoHash = grupoHash.Substring(d, r);

                    ///
                    /// Fórmula para gerar caractere da chave:
                    ///
                    ///     chave = modelo[((somatóriodoVAlorASCII(subGrupoHash) * VAlorASCII(primeiroCaractereSubGrupo)) % quantidadeCaracteresModelo)]
                    ///
                    short primeiroCaractere = ( short ) subGrupoHash [0];

                    short soma = 0;
                    foreach ( char c in subGrupoHash )
                        soma += ( short ) c;

                    // Example: for subgroup "ab", the sum 97 + 98 = 195 times 97 is 18915, which
                    // is 15 mod 36, giving 'F'.
                    short indice = ( short ) ( ( soma * primeiroCaractere ) % modelo.Length );
                    char chave = modelo [indice];
                    stbRetorno.Append(chave);
                }

                // Hyphens go only between groups, so the length is groups × characters + groups -
                // 1; 5 groups of 4 give 24.
                if ( i < quantidadeGrupos )
                    stbRetorno.Append("-");
            }

            return stbRetorno.ToString();
        }

        /// <summary>
        /// Gera um arquivo xml de solicitação de chave de autorização.
        /// O arquivo então pode ser enviado para solicitar a chave de autorização.
        /// O arquivo é gerado no formato .req
        /// </summary>
        /// <param name="aplicativo">Aplicativo para o qual deseja-se gerar a solicitação de chave.</param>
        /// <param name="caminhoArquivo">Caminho e nome do arquivo .req. Caso o caminho seja diferente de .req será automaticamente convertido.</param>
        /// <returns>True se a solicitação for gerada com sucesso. Caso contrário retorna false.</returns>
        public static bool GerarArquivoSolicitacao(Aplicativo aplicativo, string caminhoArquivo)
        {
            // Writes the activation row as elements named after the columns, plus a check hash of
            // them, all encrypted on one line. The file goes to caminhoArquivo as given.
            DataTable dtDados = CarregarDadosAtivacao(aplicativo);
            if ( dtDados.Rows.Count == 1 )
            {
                XmlDocument xd = new XmlDocument();

                XmlElement xeSolicitacao = xd.CreateElement("solicitacao");
                XmlElement xeDados = xd.CreateElement("dados");
                foreach ( DataColumn dc in dtDados.Columns )
                {
					XmlElement xe = xd.CreateElement(dc.ColumnName);
                    xe.InnerText = dtDados.Rows [0] [dc].ToString();
                    xeDados.AppendChild(xe);
                }

                XmlElement xeCheck = xd.CreateElement("check");
                xeCheck.InnerText = CriptografiaHelper.GeraHashMD5(xeDados.InnerXml);

                xeSolicitacao.AppendChild(xeDados);
                xeSolicitacao.AppendChild(xeCheck);

                xd.AppendChild(xeSolicitacao);

                StreamWriter sw = new StreamWriter(caminhoArquivo);
                sw.WriteLine(CriptografiaHelper.CryptoV(xd.InnerXml));

                sw.Close();

                return true;
            }
            return false;
        }

        /// <summary>
        /// Responsável por processar o arquivo xml de solicitação de chave de autorização.
        /// O arquivo deve ser do formato .req
        /// </summary>
        /// <param name="caminhoArquivo">Caminho para o arquivo de solicitação de chave.</param>
        /// <param name="msgErro">Mensagem de erro retornada na saída do método caso alguma coisa deê errado.</param>
        /// <returns>True se a função for processada com sucesso. Caso contrário retorna false.</returns>
        public static bool ProcessarArquivoSolicitacao(string caminhoArquivo, out string msgErro)
        {
            // Only verifies the file: it must decrypt, contain one solicitacao element whose check
            // matches dados, and have every field parse. The parsed values are not returned.
            msgErro = "";

            try
            {
                StreamReader sr = new StreamReader(caminhoArquivo);
                string conteudo = sr.ReadToEnd();
                sr.Close();

                XmlDocument xd = new XmlDocument();
                xd.XmlResolver = null;
				xd.LoadXml(CriptografiaHelper.DecryptoV(conteudo));
                if ( xd.GetElementsByTagName("solicitacao").Count == 1 )
                {
                    XmlElement xeSolicitacao = ( XmlElement ) xd.GetElementsByTagName("solicitacao") [0];
                    if ( xeSolicitacao ["dados"] != null && xeSolicitacao ["check"] != null )
                    {
                        if ( CriptografiaHelper.GeraHashMD5(xeSolicitacao ["dados"].InnerXml) == xeSolicitacao ["check"].InnerText )
                        {
                            int diferencialInstalacao = int.Parse(xeSolicitacao ["dados"] ["diferencial_instalacao"].InnerText);
                            string codigoProduto = xeSolicitacao ["dados"] ["codigo_produto"].InnerText;
                            string diferencialCliente = xeSolicitacao ["dados"] ["diferencial_cliente"].InnerText;
                            string hashAtivacao = xeSolicitacao ["dados"] ["hash_ativacao"].InnerText;
                            string chaveAutorizacao = xeSolicitacao ["dados"] ["chave_autorizacao"].InnerText;
                            DateTime dataExpiracao = DateTime.Parse(xeSolicitacao ["dados"] ["data_expiracao"].InnerText);
                            return true;
                        }
                        else
                            msgErro = "O conteúdo do arquivo pode ter sido alterado";
                    }
                }
            }
            catch ( Exception erro )
            {
                msgErro = string.Format("Não foi possível processar o arquivo.\n\nErro: {0}", erro.Message);
            }
            // Any path that does not return true ends with a message, defaulting to the format
            // error.
            msgErro = ( msgErro == "" ? "O arquivo não está no formato esperado" : msgErro );
            return false;
        }

        /// <summary>
        /// Responsável por autorizar a chave de autorização na estrutura de ativação do aplicativo.
        /// </summary>
        /// <param name="aplicativo">Aplicativo para o qual deseja-se autorizar a chave.</param>
        /// <param name="chaveAutorizacao">Chave de autorização.</param>
        /// <param name="msgRetorno">Mensagem de retorno caso algo dê errado durante o processamento.</param>
        /// <returns>Retorna true caso a autorização seja processada com sucesso. Caso contrário, retorna false.</returns>
        public static bool AutorizarLicenca(Aplicativo aplicativo, string chaveAutorizacao, out string msgRetorno)
        {
            // An empty key regenerates the structure, keeping diferencial_cliente.
            // "{DEMONSTRAÇÃO|RECURSOS}" gets no deadline. Any other key is tried as a full key,
            // then as a timed demo key, for the versions of this application.
            msgRetorno = "";
            StreamReader sr = null;
            try
            {
                if (ValidarEstruturaAtivacao(aplicativo))
                {
                    string caminhoArquivo = String.Format("{0}\\Internal.uni", AppDomain.CurrentDomain.BaseDirectory);
                    sr = new StreamReader(caminhoArquivo);
                    XmlDocument xd = new XmlDocument();
                    xd.XmlResolver = null;
                    xd.LoadXml(sr.ReadToEnd());
                    sr.Close();

                    if (xd.DocumentElement[EnumHelper.RetornaDescricaoEnum(aplicativo)] != null)
                    {
                        XmlNodeList xe = xd.DocumentElement[EnumHelper.RetornaDescricaoEnum(aplicativo)].GetElementsByTagName("K");

                        int chaveControle;
                        if (!int.TryParse(CriptografiaHelper.DecryptoV(xe[TotalChaves - 1].InnerText), out chaveControle))
                            throw new Exception("A estrutura de ativação está inconsistente.");

                        DataTable dtAplicativo = CarregarDadosAtivacao(aplicativo);
                        if (dtAplicativo.Rows.Count > 0)
                        {
                            TipoLicenca? tipoLicenca = null;

                            ///
                            /// Caso a chave de autorização seja vazia, devemos apenas renovar a estrutura de ativação com um novo diferencial cliente e uma nova data de instalação
                            /// 
                            if (chaveAutorizacao == "")
                            {
                                // The new install differentiator changes the activation hash, so
                                // the request key changes and the structure returns to the
                                // unauthorized state.
                                GerarEstruturaAtivacao(aplicativo, dtAplicativo.Rows[0]["diferencial_cliente"].ToString());
                            }
                            else
                            {
                                ///
                                /// Validação para demonstracao sem controle de prazo
                                ///
                                if (chaveAutorizacao == "{DEMONSTRAÇÃO|RECURSOS}")
                                {
                                    xe[chaveControle + 3].InnerText = CriptografiaHelper.CryptoV(chaveAutorizacao);
                                    // A fixed far-future date marks no deadline.
                                    xe[chaveControle + 4].InnerText = CriptografiaHelper.CryptoV(new DateTime(9999, 12, 31).ToString("yyyy-MM-dd"));
                                    // 1003 - 2 = 1001, the value of VersaoProduto.Lansazo.
                                    xe[chaveControle + 5].InnerText = CriptografiaHelper.CryptoV(((short)VersaoProduto.ModuloSpedFiscal - 2).ToString());
                                    tipoLicenca = TipoLicenca.DemostracaoRecursos;
                                }
                                else
                                {
                                    ///
                                    /// Validação para licença full
                                    ///
                                    ArrayList listaVersoes = ListarVersoesProduto(aplicativo);
                                    foreach (VersaoProduto vs in listaVersoes)
                                    {
                                        // A full key is GerarChave, in 5 groups of 4, of a text
                                        // that repeats FULL, the request key and the version
                                        // number three times. An application with no listed
                                        // versions accepts no full key.
                                        if (chaveAutorizacao == GerarChave(String.Format("FULL|{0}|{1}|FULL|{0}|{1}|FULL|{0}|{1}", GerarChaveSolicitacao(aplicativo), (short)vs), 5, 4))
                                        {
                                            xe[chaveControle + 3].InnerText = CriptografiaHelper.CryptoV(chaveAutorizacao);
                                            xe[chaveControle + 4].InnerText = CriptografiaHelper.CryptoV(new DateTime(9999, 12, 31).ToString("yyyy-MM-dd"));
                                            xe[chaveControle + 5].InnerText = CriptografiaHelper.CryptoV(((short)vs).ToString());
                                            tipoLicenca = TipoLicenca.Full;
                                            break;
                                        }
                                    }

                                    ///
                                    /// Validação para demonstração com prazo
                                    ///
                                    short[] diasDemo = new short[9] { 7, 15, 30, 45, 60, 90, 120, 180, 365 };
                                    foreach (VersaoProduto vs in listaVersoes)
                                    {
                                        foreach (short dia in diasDemo)
                                        {
                                            if (chaveAutorizacao == GerarChave(String.Format("DEMONSTRAÇÃO{1}|{0}|{2}|D{1}|{0}|{2}|D{1}|{0}|{2}", GerarChaveSolicitacao(aplicativo), dia.ToString().PadLeft(6, '0'), (short)vs), 5, 4))
                                            {
                                                xe[chaveControle + 3].InnerText = CriptografiaHelper.CryptoV(chaveAutorizacao);
                                                // Expiration is counted from now; a 30-day key
                                                // expires 30 days after authorization.
                                                xe[chaveControle + 4].InnerText = CriptografiaHelper.CryptoV(DateTime.Now.AddDays(dia).ToString("yyyy-MM-dd"));
                                                xe[chaveControle + 5].InnerText = CriptografiaHelper.CryptoV(((short)vs).ToString());
                                                tipoLicenca = TipoLicenca.Demonstracao;
                                                break;
                                            }
                                        }
                                    }
                                }
                                
                                if (tipoLicenca == null)
                                {
                                    msgRetorno = "A chave de autorização é inválida.";
                                    return false;
                                }

                                ///
                                /// Atualiza o check md5
                                ///
                                xd.DocumentElement[EnumHelper.RetornaDescricaoEnum(aplicativo)].RemoveChild(xd.DocumentElement[EnumHelper.RetornaDescricaoEnum(aplicativo)]["check"]);
                                XmlElement xeCheck = xd.CreateElement("check");
                                xeCheck.InnerText = CriptografiaHelper.GeraHashMD5(xd.DocumentElement[EnumHelper.RetornaDescricaoEnum(aplicativo)].InnerXml);
                                xd.DocumentElement[EnumHelper.RetornaDescricaoEnum(aplicativo)].AppendChild(xeCheck);

                                // Saves to the same file it read, which still holds its check
                                // because validation worked on its own copy.
                                xd.Save(caminhoArquivo);
                            }
                            // Also reached on the empty-key path, which only regenerates.
                            return true;
                        }
                        throw new Exception("Não foi possível carregar a estrutura de ativação.");
                    }
                    throw new Exception("Não foi possível identificar a estrutura de ativação.");
                }
                // Thrown messages end up in msgRetorno through the catch below.
                throw new Exception("A estrutura de ativação é inválida.");
            }
            catch(Exception erro)
            {
                msgRetorno = String.Format("Não foi possível autorizar a licença do aplicativo.\n\nMensagem original do erro: {0}", erro.Message);
            }
            finally 
			{
                if (sr != null)
					sr.Close();
			}
            return false;
        }

        /// <summary>
        /// Responsável por validar a licença utilizada pelo aplicativo.
        /// Caso a licença tenha expirado é excluído o arquivo de ativação do aplicativo.
        /// </summary>
        /// <param name="aplicativo">Aplicativo para o qual deseja-se validar a licença.</param>
        /// <param name="tipoLicenca">Retorna o tipo de licença do aplicativo.</param>
        /// <param name="dataExpiracao">Retorna a data de expiração da licença do aplicativo.</param>
        /// <param name="versaoProduto">Retorna a versão do produto que fora licenciado.</param>
        /// <param name="msgRetorno">Mensagem de retorno caso algo dê errado durante o processamento.</param>
        /// <returns>Retorna true se a licença estiver válida. Caso contrário, retorna false.</returns>
        public static bool ValidarLicenca(Aplicativo aplicativo, out TipoLicenca? tipoLicenca, out DateTime? dataExpiracao, out VersaoProduto? versaoProduto, out string msgRetorno)
        {
            // The data must load, the hash must match this machine, the key must be a recognized
            // form and the version must parse. dataExpiracao is filled from the file and returned
            // as read.
            msgRetorno = "";
            tipoLicenca = null;
            dataExpiracao = null;
            versaoProduto = null;

            try
            {
                DataTable dtLicenca = CarregarDadosAtivacao(aplicativo);
                if (dtLicenca.Rows.Count > 0)
                {
                    int diferencialInstalacao = int.Parse(dtLicenca.Rows[0]["diferencial_instalacao"].ToString());
                    string diferencialCliente = dtLicenca.Rows[0]["diferencial_cliente"].ToString();
                    string hashAtivacao = dtLicenca.Rows[0]["hash_ativacao"].ToString();
                    string chaveAutorizacao = dtLicenca.Rows[0]["chave_autorizacao"].ToString();
                    dataExpiracao = DateTime.Parse(dtLicenca.Rows[0]["data_expiracao"].ToString());
                    string strVersaoProduto = dtLicenca.Rows[0]["versao_produto"].ToString();

                    bool hashValido = false;
 

                    TorreZa.GetComputerId getIdEquipamento = new TorreZa.GetComputerId();

                    string idEquipamento = getIdEquipamento.GetId();

                    // Any change in computer id, differentiators or description makes the hash
                    // differ. A null computer id always fails.
                    if (idEquipamento != null && hashAtivacao == CriptografiaHelper.GeraHashMD5(String.Format("{0}{1}{2}{3}", EnumHelper.RetornaDescricaoEnum(aplicativo), diferencialInstalacao, diferencialCliente, idEquipamento)))
                    {
                        hashValido = true;
                        FileLogPelvotia.GravarLog("Licença validada com sucesso");
                    }

                    if (!hashValido)
                    {
                        try
                        {
                            FileLogPelvotia.GravarLog("Arquivo excluido. Lincença inválida!  O hash de ativação da licença do aplicativo não confere.");

                            // On mismatch Internal.uni is deleted. The next validation creates a
                            // fresh one with a new request key.
                            File.Delete(RetornarCaminhoArquivoInterno());
                        }
                        catch(Exception erro)
                        {
                            FileLogPelvotia.GravarLog(erro, "Hash Inválido");
                        }
                        msgRetorno = "O hash de ativação da licença do aplicativo não confere.";
                        return false;
                    }

                    ///
                    /// Verifica a licença do aplicativo
                    ///
                    if (chaveAutorizacao == "{DEMONSTRAÇÃO|RECURSOS}")
                    {
                        tipoLicenca = TipoLicenca.DemostracaoRecursos;
                    }
                    else
                    {
                        // Every VersaoProduto is tried here, not only those ListarVersoesProduto
                        // gives for the application.
                        foreach (VersaoProduto vs in Enum.GetValues(typeof(VersaoProduto)))
                        {
                            if (chaveAutorizacao == GerarChave(String.Format("FULL|{0}|{1}|FULL|{0}|{1}|FULL|{0}|{1}", GerarChaveSolicitacao(aplicativo), (short)vs), 5, 4))
                            {
                                tipoLicenca = TipoLicenca.Full;
                            }
                        }

                        ///
                        /// Validação para demonstração com prazo
                        ///
                        short[] diasDemo = new short[9] { 7, 15, 30, 45, 60, 90, 120, 180, 365 };
                        foreach (VersaoProduto vs in Enum.GetValues(typeof(VersaoProduto)))
                        {
                            foreach (short dia in diasDemo)
                            {
                                if (chaveAutorizacao == GerarChave(String.Format("DEMONSTRAÇÃO{1}|{0}|{2}|D{1}|{0}|{2}|D{1}|{0}|{2}", GerarChaveSolicitacao(aplicativo), dia.ToString().PadLeft(6, '0'), (short)vs), 5, 4))
                                {
                                    tipoLicenca = TipoLicenca.Demonstracao;
                                    // Leaves only the day loop; the other versions are still
                                    // tried.
                                    break;
                                }
                            }
                        }
                    }

                    if (tipoLicenca == null)
                    {
                        msgRetorno = "O aplicativo não está licenciado para uso.";
                        return false;
                    }

                    ///
                    /// Verifica a versão de produto do aplicativo
                    ///
                    short retVersao;
                    // The version text must parse as a short. Enum.Parse accepts numeric text even
                    // when it matches no member, so an unlisted number gives an undefined
                    // VersaoProduto instead of an error.
                    if (short.TryParse(strVersaoProduto, out retVersao))
                    {
                        versaoProduto = (VersaoProduto)Enum.Parse(typeof(VersaoProduto), retVersao.ToString());
                    }
                    else
                    {
                        msgRetorno = "Não foi possível identificar a versão do produto";
                        return false;
                    }

                    return true;
                }
                msgRetorno = "O aplicativo não está licenciado para uso.";
            }
            catch (Exception erro)
            {
                msgRetorno = String.Format("Não foi possível validar a licença do aplicativo.\n\nMensagem original do erro: {0}", erro.Message);
				FileLogPelvotia.GravarLog(erro, "Erro: ValidarLicenca");
            }
            return false;
        }

        /// <summary>
        /// Retorna a lista de versões de produto para o aplicativo informado.
        /// </summary>
        /// <param name="aplicativo">Aplicativo para o qual deseja-se carregar a lista de versões de produto.</param>
        /// <returns>ArrayList contendo as versões de produto para o aplicativo informado.</returns>
        public static ArrayList ListarVersoesProduto(Aplicativo aplicativo)
        {
            ArrayList listaVersoes = new ArrayList();

            // The administrative and PDV modules share two versions. An Aplicativo without a case
            // gives an empty list.
            switch (aplicativo)
            {
                case Aplicativo.ModuloAdministrativo:
                case Aplicativo.ModuloFrenteCaixa:
                    listaVersoes.Add(VersaoProduto.Lansazo);
                    listaVersoes.Add(VersaoProduto.LansazoPdv);
                    break;

                case Aplicativo.ModuloSpedFiscal:
                    listaVersoes.Add(VersaoProduto.ModuloSpedFiscal);
                    break;

                case Aplicativo.ModuloAdministrativoLight:
                    listaVersoes.Add(VersaoProduto.LansazoLight);
                    break;
            }
            return listaVersoes;
        }

        /// <summary>
        /// Valida se o arquivo Internal.uni existe e não está corrompido
        /// </summary>
        public static void Teste()
        {
			// Throws when Internal.uni is missing or not well-formed XML.
			StreamReader sr = new StreamReader(String.Format("{0}\\Internal.uni", AppDomain.CurrentDomain.BaseDirectory));
            XmlDocument xd = new XmlDocument();
            xd.XmlResolver = null;
            xd.LoadXml(sr.ReadToEnd());
            sr.Close();
        }

        /// <summary>
        /// Exclui o arquivo interno Internal.uni
        /// </summary>
        public static void ExcluirArquivoAtivacao()
        {
			string arquivo = String.Format("{0}\\Internal.uni", AppDomain.CurrentDomain.BaseDirectory);
            // Does nothing when the file is absent.
            if (File.Exists(arquivo))
                File.Delete(arquivo);
        }

        #endregion
    }
}
